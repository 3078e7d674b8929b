using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using SoaScapeLib;

namespace ArchiMateExchange
{
    /// <summary>
    /// The exchange definition: what part of SoaScape is exported and how it is represented.
    /// Stored as JSON in the user settings and embedded in exported exchange files.
    /// </summary>
    public class ArchiRepDef
    {
        public bool Runtime { get; set; }
        /// <summary>Name of the service domain; "" means none.</summary>
        public string ServiceDomain { get; set; } = "";
        public bool InfraIncluded { get; set; }
        public bool IntermediariesIncluded { get; set; }
        public ArchiEltType IntermediaryRepresentation { get; set; } = ArchiEltType.RepEPserver;

        [JsonInclude] public ArchiRepAPI ApiRep { get; private set; } = new ArchiRepAPI();
        [JsonInclude] public ArchiRepComponent ApplRep { get; private set; } = new ArchiRepComponent();
        [JsonInclude] public List<ArchiRepConnector> ConnRepList { get; private set; } = new List<ArchiRepConnector>();

        // Export switches of one session; they are not part of the stored definition.
        internal bool m_noExport, m_applicationsOnly, m_surrogate;

        public ArchiRepDef() { completeConnectors(); }

        /// <summary>Ensures one connector representation per connector type.</summary>
        private void completeConnectors()
        {
            foreach (ConnType t in Enum.GetValues(typeof(ConnType)).Cast<ConnType>().Distinct())
            {
                if (!ConnRepList.Exists(r => r.ConnectorType == t))
                    ConnRepList.Add(new ArchiRepConnector(t));
            }
        }

        public ServiceDomainEntity GetServiceDomain()
        {
            return string.IsNullOrWhiteSpace(ServiceDomain) ? null : SoaBrowser.GetServiceDomain(ServiceDomain);
        }

        /// <summary>The representations one by one: applications, APIs, then the connectors
        /// (only the applications when componentsOnly).</summary>
        public List<ArchiRepresentation> ToList(bool componentsOnly)
        {
            List<ArchiRepresentation> list = new List<ArchiRepresentation> { ApplRep };
            if (componentsOnly) return list;
            list.Add(ApiRep);
            list.AddRange(ConnRepList);
            return list;
        }

        // Enums are stored by name, so stored definitions survive a change of the enums' order.
        private static readonly JsonSerializerOptions c_json = new JsonSerializerOptions { Converters = { new JsonStringEnumConverter() } };

        public string ToJSON() { return JsonSerializer.Serialize(this, c_json); }

        /// <summary>Reads a definition from JSON; null when the text is empty or unreadable.</summary>
        internal static ArchiRepDef FromJSON(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            try
            {
                ArchiRepDef def = JsonSerializer.Deserialize<ArchiRepDef>(json, c_json);
                if (def == null || def.ApiRep == null || def.ApplRep == null || def.ConnRepList == null) return null;
                def.ServiceDomain ??= "";
                def.completeConnectors();
                return def;
            }
            catch (JsonException) { return null; }
        }

        /// <summary>Deep copy, with the session's export switches but applications-only, which is the window's.</summary>
        public ArchiRepDef Spawn()
        {
            ArchiRepDef copy = FromJSON(ToJSON());
            copy.m_noExport = m_noExport;
            copy.m_surrogate = m_surrogate;
            return copy;
        }

        /// <summary>Copy standing in for a definition of an imported file that is ignored or missing.</summary>
        public ArchiRepDef SpawnAsSurrogate()
        {
            ArchiRepDef copy = Spawn();
            copy.m_surrogate = true;
            return copy;
        }

        /// <summary>Leave SoaScape data (the embedded definition and the UUIDs) out of exports.</summary>
        public void NoExport(bool on) { m_noExport = on; }

        /// <summary>Export the components and business units only (no APIs, connectors or infrastructure).</summary>
        public void ExportApplicationsOnly(bool on) { m_applicationsOnly = on; }

        public bool Equals(ArchiRepDef other, out ArchiRepDifference diff)
        {
            diff = new ArchiRepDifference(this, other);
            return diff.IsEmpty;
        }

        public string Verbose()
        {
            StringBuilder stb = new StringBuilder();
            stb.AppendLine("Exchange definition" + (m_surrogate ? " (surrogate)" : "") + ":");
            stb.AppendLine("   Realm: " + (Runtime ? "RUNTIME" : "FUNCTIONAL") + ", service domain: " + (string.IsNullOrWhiteSpace(ServiceDomain) ? "(none)" : ServiceDomain));
            stb.AppendLine("   Infrastructure: " + InfraIncluded + ", intermediaries: " + IntermediariesIncluded + " as " + IntermediaryRepresentation);
            stb.AppendLine("   Applications: business unit ownership " + ApplRep.OwnershipIncluded);
            stb.AppendLine("   APIs as " + ApiRep.RepTypeApi + ", consumer relation " + ApiRep.ApiConsumingRel + ", A2A " + ApiRep.AddonRelationA2A
                + ", endpoints " + (ApiRep.EndpointsIncluded ? "as " + ApiRep.RepTypeEndpoint + " (consumer relation " + ApiRep.EndpointConsumingRel + ")" : "excluded"));
            foreach (ArchiRepConnector c in ConnRepList)
                stb.AppendLine("   " + c + " as " + c.RepresentationType + ", A2A " + c.AddonRelationA2A);
            if (m_noExport) stb.AppendLine("   SoaScape definition and UUIDs are not exported");
            if (m_applicationsOnly) stb.AppendLine("   Components and business units only");
            return stb.ToString();
        }
    }

    /// <summary>The differences between two exchange definitions (names of the differing parts).</summary>
    public class ArchiRepDifference
    {
        private readonly List<string> m_parts = new List<string>();

        internal ArchiRepDifference(ArchiRepDef a, ArchiRepDef b)
        {
            if (b == null) { m_parts.Add("definition"); return; }
            JsonElement ja = JsonDocument.Parse(a.ToJSON()).RootElement, jb = JsonDocument.Parse(b.ToJSON()).RootElement;
            foreach (JsonProperty p in ja.EnumerateObject())
            {
                if (!jb.TryGetProperty(p.Name, out JsonElement q) || p.Value.GetRawText() != q.GetRawText())
                    m_parts.Add(p.Name);
            }
        }

        internal bool IsEmpty => m_parts.Count == 0;

        public override string ToString() { return IsEmpty ? "no differences" : "differs in: " + string.Join(", ", m_parts); }
    }

    /// <summary>The subset of SoaScape to export, as chosen in the agent selection form.</summary>
    public class ArchiSubsetDef
    {
        public List<AgentEntity> SelectedAgents { get; set; } = new List<AgentEntity>();
        public ExportSubset Selection { get; set; }
        public Realm Realm { get; set; }
        public ServiceDomainEntity ServiceDomain { get; set; }
        public List<ApplEntity> SelectedApps { get; set; } = new List<ApplEntity>();
        public List<ApplEntity> Applications { get; set; } = new List<ApplEntity>();
        public List<ServiceEntity> Services { get; set; } = new List<ServiceEntity>();
        public List<ConnectorEntity> Connectors { get; set; } = new List<ConnectorEntity>();

        public ArchiSubsetDef() { }
        public ArchiSubsetDef(ExportSubset selection) { Selection = selection; }
    }
}

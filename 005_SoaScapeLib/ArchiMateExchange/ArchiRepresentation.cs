using System.Text.Json.Serialization;
using SoaScapeLib;

namespace ArchiMateExchange
{
    /// <summary>A choice item of the export combos: an ArchiMate type and its caption.</summary>
    public class ArchiElt
    {
        public ArchiEltType Type { get; }
        private readonly string m_caption;

        internal ArchiElt(ArchiEltType type, string caption) { Type = type; m_caption = caption; }

        public override string ToString() { return m_caption; }
    }

    /// <summary>A relation choice item of the export combos.</summary>
    public class ArchiRel : ArchiElt
    {
        internal ArchiRel(ArchiEltType type, string caption) : base(type, caption) { }
    }

    /// <summary>
    /// One representation rule of an exchange definition: how applications, APIs or one kind of
    /// connector are drawn in ArchiMate. The choice lists always hand out the same instances, so
    /// items found in them can be selected in combos filled earlier.
    /// </summary>
    public abstract class ArchiRepresentation
    {
        /// <summary>ArchiMate Model Exchange File Format versions: 2.1 and 3.1.</summary>
        public enum VERSION { ArchiOlder, Archi5_10 }

        public static readonly ArchiRel None = new ArchiRel(ArchiEltType.None, "(none)");
        public static readonly ArchiRel Triggering = new ArchiRel(ArchiEltType.TriggeringRelation, "Triggering");
        protected static readonly ArchiRel Serving = new ArchiRel(ArchiEltType.ServingRelation, "Serving");
        protected static readonly ArchiRel Flow = new ArchiRel(ArchiEltType.FlowRelation, "Flow");

        /// <summary>Chosen element type (connectors: the element the connector becomes).</summary>
        public ArchiEltType RepresentationType { get; set; }

        public virtual bool IsApiType() { return false; }
        public virtual bool IsConnectorType() { return false; }
        public virtual bool IsComponentType() { return false; }

        /// <summary>Name of the image resource that pictures this representation under def.</summary>
        public abstract string Mnemonic(ArchiRepDef def);

        /// <summary>Element types allowed for a connector; one item locks the choice.</summary>
        public virtual List<ArchiElt> ConnectorElementChoice() { return new List<ArchiElt>(); }

        /// <summary>
        /// Rebuilds the last used and the default definition from their stored JSON
        /// ({last, default}). Unreadable entries fall back to the built-in definition (last) or to
        /// a copy of the last one (default, then useDefault is set so the caller stores it).
        /// Returns false when any entry could not be read.
        /// </summary>
        public static bool DeserializeExchangeSettings(string[] stored, out ArchiRepDef lastUsed, out ArchiRepDef byDefault, out bool useDefault)
        {
            lastUsed = ArchiRepDef.FromJSON(stored != null && stored.Length > 0 ? stored[0] : null);
            byDefault = ArchiRepDef.FromJSON(stored != null && stored.Length > 1 ? stored[1] : null);
            bool ok = lastUsed != null && byDefault != null;
            if (lastUsed == null) lastUsed = new ArchiRepDef();
            useDefault = byDefault == null;
            if (useDefault) byDefault = lastUsed.Spawn();
            return ok;
        }
    }

    /// <summary>How the applications (and their business units) are represented.</summary>
    public class ArchiRepComponent : ArchiRepresentation
    {
        /// <summary>Business units are exported with an ownership relation to their applications.</summary>
        public bool OwnershipIncluded { get; set; } = true;

        public ArchiRepComponent() { RepresentationType = ArchiEltType.ApplicationComponent; }

        public override bool IsComponentType() { return true; }
        public override string Mnemonic(ArchiRepDef def) { return def.ApplRep.OwnershipIncluded ? "Archi_appl_bu" : "Archi_appl"; }
        public override string ToString() { return "Application Components"; }
    }

    /// <summary>How APIs (services), their endpoints and their consumers are represented.</summary>
    public class ArchiRepAPI : ArchiRepresentation
    {
        private static readonly List<ArchiElt> c_apiChoice = new List<ArchiElt> {
            new ArchiElt(ArchiEltType.ApplicationInterface, "Application Interface"),
            new ArchiElt(ArchiEltType.ApplicationService, "Application Service") };
        private static readonly List<ArchiElt> c_endpointChoice = new List<ArchiElt> {
            new ArchiElt(ArchiEltType.ApplicationInterface, "Application Interface"),
            new ArchiElt(ArchiEltType.TechnologyInterface, "Technology Interface"),
            new ArchiElt(ArchiEltType.RepEPEindependent, "Independent Application Component") };
        private static readonly List<ArchiRel> c_consumerRelChoice = new List<ArchiRel> { Serving, Triggering };
        private static readonly List<ArchiRel> c_app2AppChoice = new List<ArchiRel> { Serving, Triggering };

        public ArchiEltType RepTypeApi { get; set; } = ArchiEltType.ApplicationInterface;
        public ArchiEltType RepTypeEndpoint { get; set; } = ArchiEltType.ApplicationInterface;
        public bool EndpointsIncluded { get; set; }
        public ArchiEltType ApiConsumingRel { get; set; } = ArchiEltType.ServingRelation;
        public ArchiEltType EndpointConsumingRel { get; set; } = ArchiEltType.ServingRelation;
        /// <summary>Extra relation drawn from provider to consumer application.</summary>
        public ArchiEltType AddonRelationA2A { get; set; } = ArchiEltType.None;

        public ArchiRepAPI() { RepresentationType = ArchiEltType.ApplicationInterface; }

        public static List<ArchiElt> ApiElementChoice() { return new List<ArchiElt>(c_apiChoice); }
        public static List<ArchiElt> EndpointElementChoice() { return new List<ArchiElt>(c_endpointChoice); }
        public static List<ArchiRel> ApiConsumerRelChoice() { return new List<ArchiRel>(c_consumerRelChoice); }
        public static List<ArchiRel> EndpointConsumerRelChoice() { return new List<ArchiRel>(c_consumerRelChoice); }
        public static List<ArchiRel> App2AppRelChoice() { return new List<ArchiRel>(c_app2AppChoice); }

        public override bool IsApiType() { return true; }
        public override string Mnemonic(ArchiRepDef def) { return def.Runtime && EndpointsIncluded ? "Archi_api_ep" : "Archi_api"; }
        public override string ToString() { return "APIs (Services)"; }
    }

    /// <summary>How one kind of (non-API) connector is represented.</summary>
    public class ArchiRepConnector : ArchiRepresentation
    {
        private static readonly List<ArchiElt> c_dataChoice = new List<ArchiElt> {
            new ArchiElt(ArchiEltType.DataObject, "Data Object"),
            new ArchiElt(ArchiEltType.SystemSoftware, "System Software") };
        private static readonly List<ArchiElt> c_networkChoice = new List<ArchiElt> {
            new ArchiElt(ArchiEltType.CommunicationNetwork, "Communication Network") };
        private static readonly List<ArchiRel> c_app2AppChoice = new List<ArchiRel> { Flow, Triggering };

        [JsonInclude]
        public ConnType ConnectorType { get; private set; }
        /// <summary>Extra relation drawn from source to sink application.</summary>
        public ArchiEltType AddonRelationA2A { get; set; } = ArchiEltType.None;

        public ArchiRepConnector() { }
        internal ArchiRepConnector(ConnType type)
        {
            ConnectorType = type;
            RepresentationType = ConnectorElementChoice()[0].Type;
        }

        internal bool IsNetwork => ConnectorType == ConnType.IP || ConnectorType == ConnType.VPN;

        public static List<ArchiRel> App2AppRelChoice() { return new List<ArchiRel>(c_app2AppChoice); }
        public override List<ArchiElt> ConnectorElementChoice() { return new List<ArchiElt>(IsNetwork ? c_networkChoice : c_dataChoice); }

        public override bool IsConnectorType() { return true; }
        public override string Mnemonic(ArchiRepDef def) { return IsNetwork ? "Archi_conn_network" : "Archi_conn_data"; }
        public override string ToString()
        {
            string name;
            if (ConnectorEntity.ConnectorNamesDict == null || !ConnectorEntity.ConnectorNamesDict.TryGetValue(ConnectorType, out name))
                name = ConnectorType.ToString();
            return "Connector: " + name;
        }
    }
}

using System.Collections.Generic;

namespace ApiUseInfo
{
    /// <summary>
    /// What one endpoint's policy allows: the whitelists, the chosen preset algorithm and the routing.
    /// The lists start empty, so readers can walk them without null checks.
    /// </summary>
    public class EndpointAccessInfo
    {
        public List<string> Warnings { get; } = new List<string>();
        /// <summary>SOURCEIP addresses.</summary>
        public List<AccessRestriction> IpList { get; set; } = new List<AccessRestriction>();
        /// <summary>CLIENT_CERT_IP addresses.</summary>
        public List<AccessRestriction> IpList2 { get; set; } = new List<AccessRestriction>();
        public List<AccessRestriction> IpRangeList { get; set; } = new List<AccessRestriction>();
        /// <summary>CERTS_CLIENT certificates.</summary>
        public List<AccessRestriction> CertKeyList { get; set; } = new List<AccessRestriction>();
        /// <summary>CERTS_ACCESS certificates.</summary>
        public List<AccessRestriction> CertKeyList2 { get; set; } = new List<AccessRestriction>();
        /// <summary>Plug-in specific restrictions, e.g. VDI access.</summary>
        public List<AccessRestriction> CustomKeyList { get; set; } = new List<AccessRestriction>();

        public bool IsOpen { get; set; }
        public bool HasRestrictions { get; set; }
        /// <summary>Index into the plug-in's GetPresetAlgorithms().</summary>
        public int AccessAlgorithmIdx { get; set; }
        /// <summary>Restriction kinds that lost entries to the plug-in's exclusions.</summary>
        public RestrictionType PluginIgnoredMask { get; set; }
        public bool AnyPluginIgnored => PluginIgnoredMask != RestrictionType.None;
        public RestrictionType ExtAssertions { get; set; }

        public bool InternalPushMessages { get; set; }
        public string InferredProtectedEndpoint { get; set; }
        public List<string> MultipleHttpRoutings { get; set; }

        /// <summary>The JMS, FTP or SSH routing of the policy, or null.</summary>
        public SpecialRouting AlternativeRouting { get; private set; }
        public bool HasAlternativeRouting => AlternativeRouting != null;

        /// <summary>
        /// Keeps the first routing given; later ones are ignored.
        /// </summary>
        public void AddAlternativeRouting(SpecialRouting routing)
        {
            if (AlternativeRouting == null)
                AlternativeRouting = routing;
        }
    }
}

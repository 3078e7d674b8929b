using SoaScapeLib;

namespace SoaGui
{
    /// <summary>
    /// Builds the context model of some anchor applications in three levels: [0] the anchors with
    /// their own services and connectors, [1] what they reach (the providers of the services they
    /// consume, the consumers of theirs, the other applications on their connectors) and [2] both
    /// together. In the runtime realm the consumption and connectors are those in the domain.
    /// </summary>
    public class ModelBuilder
    {
        private readonly List<AgentEntity> m_anchors;
        private readonly Realm m_realm;
        private readonly ServiceDomainEntity m_domain;

        public List<AgentEntity>[] AllAgents { get; } = [[], [], []];
        public List<ServiceEntity>[] AllServices { get; } = [[], [], []];
        public List<ConnectorEntity>[] AllConnectors { get; } = [[], [], []];
        public string LastError { get; private set; } = "";

        public ModelBuilder(List<AgentEntity> anchors, Realm realm, ServiceDomainEntity domain)
        {
            m_anchors = anchors;
            m_realm = realm;
            m_domain = domain;
        }

        /// <summary>
        /// Fills the levels; agents in excluded (may be null) are left out of level 1. Fails when
        /// there is no anchor, or when the runtime realm has no domain.
        /// </summary>
        public bool CreateModelsForAnchors(bool addProviders, bool addConsumers, List<AgentEntity> excluded, bool addConnectorPeers)
        {
            bool runtime = m_realm == Realm.Runtime;
            if (m_anchors == null || m_anchors.Count == 0)
                LastError = "No application to build the context for";
            else if (runtime && m_domain == null)
                LastError = "No service domain given for the runtime realm";
            else
                LastError = "";
            if (LastError != "")
                return false;

            var reached = new List<AgentEntity>();
            foreach (AgentEntity anchor in m_anchors)
            {
                AllServices[0].AddRange(anchor.Services);
                var consumed = runtime ? anchor.ServicesConsumedInDomain(m_domain) : anchor.ConsumedServices;
                AllServices[1].AddRange(consumed);
                var connectors = runtime ? anchor.ConnectorsInDomain(m_domain) : anchor.Connectors;
                AllConnectors[0].AddRange(connectors);
                if (addProviders)
                    reached.AddRange(consumed.Select(s => s.Application).Where(a => a != null));
                if (addConsumers)
                    reached.AddRange(anchor.Services.SelectMany(s => s.ConsumedByApplications));
                if (addConnectorPeers)
                    foreach (ConnectorEntity con in connectors)
                        reached.AddRange(anchor.GetAllNonApiConnected(con, out _, m_realm, m_domain).Select(p => p.Item1));
            }
            AllAgents[0] = m_anchors.Distinct().ToList();
            AllAgents[1] = reached.Distinct().Where(a => !AllAgents[0].Contains(a) && (excluded == null || !excluded.Contains(a))).ToList();
            AllAgents[2] = AllAgents[0].Concat(AllAgents[1]).ToList();
            for (int level = 0; level < 2; level++)
            {
                AllServices[level] = AllServices[level].Distinct().ToList();
                AllConnectors[level] = AllConnectors[level].Distinct().ToList();
            }
            AllServices[2] = AllServices[0].Union(AllServices[1]).ToList();
            AllConnectors[2] = AllConnectors[0].Union(AllConnectors[1]).ToList();
            return true;
        }
    }
}

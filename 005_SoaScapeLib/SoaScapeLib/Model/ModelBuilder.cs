namespace SoaScapeLib;

/// <summary>
/// Collects the model around a set of anchor agents in three levels: [0] the anchors, [1] the
/// anchors with their own services and connectors, [2] the context: level 1 plus the
/// applications that provide what the anchors consume and those that consume the anchors'
/// services, with the services and connectors that join them. In the runtime realm, services
/// and connectors are those of the domain.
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
    /// Fills the three levels. withProviders / withConsumers choose which neighbours join the
    /// context; onlyServices, when given, limits the consumed services followed to those;
    /// withConnectors adds the applications that share a connector with an anchor.
    /// </summary>
    public bool CreateModelsForAnchors(bool withProviders, bool withConsumers, List<ServiceEntity> onlyServices, bool withConnectors)
    {
        if (m_anchors == null || m_anchors.Count == 0) {
            LastError = "No entity selected";
            return false;
        }
        if (m_realm == Realm.Runtime && m_domain == null) {
            LastError = "No service domain chosen for the runtime realm";
            return false;
        }
        bool runtime = m_realm == Realm.Runtime;
        List<ServiceEntity> consumed(AgentEntity a) => (runtime ? a.ServicesConsumedInDomain(m_domain) : a.ConsumedServices)
            .FindAll(s => onlyServices == null || onlyServices.Contains(s));
        List<ConnectorEntity> connectors(AgentEntity a) => runtime ? a.ConnectorsInDomain(m_domain) : a.Connectors;

        AllAgents[0] = m_anchors.Distinct().ToList();
        AllAgents[1] = AllAgents[0].ToList();
        AllServices[1] = AllAgents[0].SelectMany(a => a.Services).Distinct().ToList();
        AllConnectors[1] = AllAgents[0].SelectMany(connectors).Distinct().ToList();

        var agents = AllAgents[1].ToList();
        var services = AllServices[1].ToList();
        var conns = AllConnectors[1].ToList();
        foreach (var anchor in AllAgents[0]) {
            if (withProviders) {
                foreach (var s in consumed(anchor)) {
                    services.Add(s);
                    if (s.Application != null) agents.Add(s.Application);
                }
            }
            if (withConsumers) {
                agents.AddRange(anchor.Applications.SelectMany(a => a.ConsumedByApplications).Select(a => a.Application));
            }
            if (withConnectors) {
                foreach (var con in connectors(anchor)) {
                    agents.AddRange(SoaBrowser.AllApplications.FindAll(a => connectors(a).Contains(con)));
                }
            }
        }
        AllAgents[2] = agents.Distinct().ToList();
        AllServices[2] = services.Distinct().ToList();
        AllConnectors[2] = conns.Distinct().ToList();
        return true;
    }
}

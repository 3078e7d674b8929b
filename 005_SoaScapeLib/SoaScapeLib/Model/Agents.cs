using System.Text.Json;

namespace SoaScapeLib;

/// <summary>
/// Anything that provides or consumes: organisation, business unit, application (any level)
/// and composite. Aggregates answer through their applications.
/// </summary>
public class AgentEntity : SoaEntity
{
    /// <summary>Outline applications of the agent (a copy: callers sort and filter it).</summary>
    public virtual List<ApplEntity> Applications => [];

    public virtual string VerboseName2 => Name + " (" + EntityClassName + ")";

    public virtual List<ServiceEntity> Services => Applications.SelectMany(a => a.Services).ToList();
    public override List<ServiceEntity> ServiceVersions => Applications.SelectMany(a => a.ServiceVersions).ToList();
    public virtual List<ServiceEntity> ConsumedServices =>
        Applications.SelectMany(a => a.ConsumedServices).Distinct().ToList();
    public virtual List<ConnectorEntity> Connectors => Applications.SelectMany(a => a.Connectors).Distinct().ToList();

    /// <summary>Deployments of the agent's applications in dom.</summary>
    public virtual List<ApplEntity> ApplicationsInDomain(ServiceDomainEntity dom) =>
        Applications.SelectMany(a => a.ApplicationsInDomain(dom)).ToList();

    public List<ServiceEntity> ServicesConsumedInDomain(ServiceDomainEntity dom) =>
        ApplicationsInDomain(dom).SelectMany(a => a.ConsumedServices).Distinct().ToList();

    public List<ConnectorEntity> ConnectorsInDomain(ServiceDomainEntity dom) =>
        ApplicationsInDomain(dom).SelectMany(a => a.Connectors).Distinct().ToList();

    /// <summary>Design-time links of the agent's application versions.</summary>
    public virtual List<LinkEntity> LinksAsConsumer() => Applications.SelectMany(a => a.LinksAsConsumer()).ToList();

    /// <summary>Runtime links of the agent's deployments in dom.</summary>
    public List<LinkEntity> LinksAsConsumerInDomain(ServiceDomainEntity dom) =>
        ApplicationsInDomain(dom).SelectMany(a => a.LinksAsConsumer()).ToList();

    public bool HasDependencies() =>
        ConsumedServices.Count > 0 || Applications.Any(a => a.ConsumedByApplications.Count > 0) || Connectors.Count > 0;

    /// <summary>
    /// The other applications on con with their roles; roles receives the roles of the agent's
    /// own applications (its deployments in dom for the runtime realm, else the outline ones
    /// that design connectors join).
    /// </summary>
    public List<Tuple<ApplEntity, ApplRole>> GetAllNonApiConnected(ConnectorEntity con, out List<ApplRole> roles, Realm realm,
        ServiceDomainEntity dom)
    {
        var own = realm == Realm.Deployed ? ApplicationsInDomain(dom) : Applications.ConvertAll(a => a.Application);
        roles = con.m_plugs.Where(p => own.Contains(p.Item1)).Select(p => p.Item2).ToList();
        return con.m_plugs.Where(p => !own.Contains(p.Item1)).ToList();
    }

    public static string SerializedAgentsSelection(string name, string description, List<AgentEntity> agents) =>
        JsonSerializer.Serialize(new AgentSelection { Name = name, Description = description, Agents = agents.ConvertAll(a => a.Id) });

    public static AgentSelection GetAgentsSelection(string serialized) =>
        JsonSerializer.Deserialize<AgentSelection>(serialized);
}

/// <summary>A named, saved selection of agents (by id).</summary>
public class AgentSelection
{
    public string Name { get; set; }
    public string Description { get; set; }
    public List<string> Agents { get; set; } = [];

    /// <summary>The agents of the loaded database; err names the ids that are not found.</summary>
    public List<AgentEntity> GetAgents(out string err)
    {
        var found = Agents.Select(id => SoaBrowser.Find(id) as AgentEntity).ToList();
        var missing = Agents.Where((id, i) => found[i] == null).ToList();
        err = missing.Count == 0 ? null : "Agents not found: " + string.Join(", ", missing);
        return found.Where(a => a != null).ToList();
    }
}

public class OrgEntity : AgentEntity
{
    public bool IsHomeOrganization { get; internal set; }
    public override string EntityClassName => "Organization";
    public List<BusinessUnitEntity> BusinessUnits => m_children.OfType<BusinessUnitEntity>().ToList();
    public override List<ApplEntity> Applications => BusinessUnits.SelectMany(b => b.Applications).ToList();
}

public class BusinessUnitEntity : AgentEntity
{
    public bool Generic { get; internal set; }
    internal OrgEntity Organization => m_parent as OrgEntity;
    public override string EntityClassName => "Business Unit";
    public override List<ApplEntity> Applications => m_children.OfType<ApplEntity>().ToList();

    /// <summary>Its applications, those in a composite given as the composite.</summary>
    public IEnumerable<ComponentEntity> GetComponents()
    {
        var apps = Applications;
        var comps = apps.Select(a => a.Composite).Where(c => c != null && !c.IsRedundant).Distinct().ToList();
        return apps.Where(a => !comps.Contains(a.Composite)).Cast<ComponentEntity>().Concat(comps);
    }

    public List<ApplEntity> DeployedAppsInDomain(ServiceDomainEntity dom, Realm realm) =>
        realm == Realm.Deployed ? ApplicationsInDomain(dom) : Applications;
}

/// <summary>Common base of applications and composites.</summary>
public abstract class ComponentEntity : AgentEntity
{
    public bool HasDataConnectors() => Connectors.Count > 0;
    public bool HasDataConnectorsInDomain(ServiceDomainEntity dom) => ConnectorsInDomain(dom).Count > 0;
    public bool HasServiceConnections() =>
        Applications.Any(a => a.HasServices || a.ConsumedServices.Count > 0);
    public bool HasServiceConnectionsInDomain(ServiceDomainEntity dom) =>
        ApplicationsInDomain(dom).Any(a => a.DeployedServices.Count > 0 || a.ConsumedServices.Count > 0);
}

/// <summary>Entry of the application registry grouping applications.</summary>
public class CompositeApplEntity : ComponentEntity
{
    internal readonly List<ApplEntity> m_members = [];
    public override string EntityClassName => "Composite";
    public override string DisplayImageKey() => "cmp";
    public override List<ApplEntity> Applications => [.. m_members];
    /// <summary>Adds nothing to its single (or no) member: the member is shown instead.</summary>
    public bool IsRedundant => m_members.Count <= 1;
    public bool IsDeployedInDomain(ServiceDomainEntity dom) => ApplicationsInDomain(dom).Count > 0;
}

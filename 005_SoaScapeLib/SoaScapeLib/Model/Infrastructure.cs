namespace SoaScapeLib;

/// <summary>Runtime environment (service domain) where applications, services, endpoints and
/// connectors are deployed.</summary>
public class ServiceDomainEntity : Entity
{
    internal readonly List<ApplEntity> m_deployed = [];
    internal readonly List<IntermediaryEntity> m_gateways = [];

    public override string EntityClassName => "Service Domain";
    public List<ApplEntity> DeployedApplications => [.. m_deployed];
    public List<IntermediaryEntity> ApiGateways => [.. m_gateways];
}

/// <summary>SOA/API gateway; an infrastructure application of the same name implements it.</summary>
public class IntermediaryEntity : Entity
{
    public ApplEntity InfraComponent { get; internal set; }
    internal ServiceDomainEntity ServiceDomain { get; set; }
    public override string EntityClassName => "Intermediary";
    public override string DisplayImageKey() => "gateway";

    /// <summary>
    /// Reads the gateway configuration loaded before the database: the names of the
    /// Intermediary elements of the XML file at path. With no file (null) there are none and the
    /// gateways come from the database alone.
    /// </summary>
    public static List<string> GetInitialIntermediaryXml(string path) =>
        path == null ? [] : System.Xml.Linq.XDocument.Load(path).Descendants("Intermediary").Select(e => (string)e.Attribute("Name")).ToList();
}

/// <summary>Non-API interconnection (queue, topic, IP or VPN link) with the applications on it.</summary>
public class ConnectorEntity : SoaEntity
{
    internal readonly List<Tuple<ApplEntity, ApplRole>> m_plugs = [];

    /// <summary>Caption per connector type, in tree order.</summary>
    public static IDictionary<ConnType, string> ConnectorNamesDict { get; } = new Dictionary<ConnType, string>
    {
        [ConnType.ctUndetermined] = "Undetermined", [ConnType.ctPubSub] = "Pub/Sub Queue",
        [ConnType.ctTopic] = "Topic", [ConnType.IP] = "IP Connections", [ConnType.VPN] = "VPN Connections",
    };
    /// <summary>(int)type - ConnTypeBase indexes ImageIdx.</summary>
    public static int ConnTypeBase => (int)ConnType.ctUndetermined;
    public static int[] ImageIdx { get; } =
        Enum.GetValues(typeof(ConnType)).Cast<ConnType>().Select(t => ((IList<string>)ImageKeys).IndexOf(imageKey(t))).ToArray();

    private static string imageKey(ConnType t) => t == ConnType.ctUndetermined ? "ConnectorEntity" : t.ToString();

    public ConnType Type { get; internal set; }
    public override string EntityClassName => "Connector";
    public override string DisplayImageKey() => imageKey(Type);

    private List<ApplEntity> plugged(params ApplRole[] roles) =>
        m_plugs.Where(p => roles.Contains(p.Item2)).Select(p => p.Item1).Distinct().ToList();

    public List<ApplEntity> SourceApps => plugged(ApplRole.Producer, ApplRole.Publisher, ApplRole.WriteConn);
    public List<ApplEntity> SinkApps => plugged(ApplRole.Consumer, ApplRole.Subscriber, ApplRole.ReadConn);
    public List<ApplEntity> SourceAndSinkApps => plugged(ApplRole.ReadWriteConn);
    public List<ApplEntity> ConnectedApps => plugged(ApplRole.AccessConn);
}

/// <summary>Host or server with its addresses and the deployments on it.</summary>
public class HostEntity : SoaEntity
{
    internal readonly List<ApplEntity> m_apps = [];

    public string HostingEnv { get; internal set; }
    public bool IsInfrastructureHost => Infrastructure;
    public override string EntityClassName => "Host";
    public override string DisplayImageKey() => IsInfrastructureHost ? "gateway" : "host";
    public List<ApplEntity> Applications => [.. m_apps];
    public List<AddressEntity> Addresses => m_children.Cast<AddressEntity>().ToList();
    public List<AddressEntity> IpAddresses => Addresses.FindAll(a => System.Net.IPAddress.TryParse(a.Address, out _));
    public string VerboseNameInDomain => Name + (ServiceDomain == null ? "" : " @" + ServiceDomain.Name);
}

/// <summary>Network address of a host.</summary>
public class AddressEntity : SoaEntity
{
    public HostEntity Host => (HostEntity)m_parent;
    public string Address => Name;
    public override string EntityClassName => "Address";
    public override string DisplayImageKey() => "ip";
}

/// <summary>Contact person of applications.</summary>
public class AdministratorEntity : SoaEntity
{
    public string Email { get; internal set; }
    public override string EntityClassName => "Contact";
    public List<ApplEntity> ManagedApplications => SoaBrowser.AllApplications.FindAll(a => a.m_contacts.Contains(this));
}

/// <summary>Certificate or custom key by which gateway policies identify an application.</summary>
public class PolicyKey : Entity
{
    public string Identification => Name;
    public override string EntityClassName => "Policy Key";
}

/// <summary>Application allowed by a policy without a registered consumption.</summary>
public class UnregisteredApp
{
    public ApplEntity Application { get; }

    public UnregisteredApp(ApplEntity application)
    {
        Application = application;
    }
}

/// <summary>
/// Access policy (whitelist) of an endpoint with its usage analysis against the registered
/// consumption: which links it allows, which it no longer allows, and which allowed keys and
/// addresses belong to no registered consumer.
/// </summary>
public class EndpointPolicy
{
    /// <summary>The whitelist: certificate keys and IP addresses; open when it has neither.</summary>
    public ApiUseInfo.EndpointAccessInfo AccessInfo { get; } = new();

    public List<LinkEntity> RegisteredUse { get; } = [];
    public List<LinkEntity> DeletedUse { get; } = [];
    public List<UnregisteredApp> UnregisteredUse { get; } = [];
    public List<HostEntity> UndefinedUseIp { get; } = [];
    public List<Entity> UndefinedUseKey { get; } = [];

    internal string RuleText => AccessInfo.IsOpen ? "open"
        : "certificates: " + AccessInfo.CertKeyList.Count + ", IP addresses: " + AccessInfo.IpList.Count;
}

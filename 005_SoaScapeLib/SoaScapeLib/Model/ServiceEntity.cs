namespace SoaScapeLib;

/// <summary>
/// API at three levels: service (child of an outline application), service version (child of
/// an application version) and deployed service (child of a deployment; its children are its
/// EndpointDB).
/// </summary>
public class ServiceEntity : SoaEntity
{
    internal string Version { get; set; }

    public override string EntityClassName =>
        EntityRealm switch { Realm.Designed => "Service Version", Realm.Deployed => "Deployed Service", _ => "Service" };
    public string NameAndVersion => EntityRealm == Realm.Backlog ? Name : Name + " v" + Version;
    protected override string ShortName => NameAndVersion;
    public override string VerboseName =>
        NameAndVersion + (ServiceDomain == null ? "" : " @" + ServiceDomain.Name) + " <<" + m_parent?.Name;

    public override string DisplayImageKey() =>
        EntityRealm switch { Realm.Designed => "ServiceEntityVer", Realm.Deployed => "ServiceEntityDepl", _ => IsExternal ? "ServiceEntityExt" : "ServiceEntity" };

    public bool IsExternal => Application?.IsExternal ?? false;

    /// <summary>The providing application version (null for an outline service).</summary>
    public ApplEntity ApplicationVersion =>
        EntityRealm switch { Realm.Designed => (ApplEntity)m_parent, Realm.Deployed => (ApplEntity)m_parent.m_origin, _ => null };

    public override List<ServiceEntity> ServiceVersions => EntityRealm == Realm.Backlog ? m_originated.Cast<ServiceEntity>().ToList() : [];

    public override List<ServiceEntity> DeployedServices =>
        EntityRealm switch
        {
            Realm.Deployed => [this],
            Realm.Designed => m_originated.Cast<ServiceEntity>().ToList(),
            _ => ServiceVersions.SelectMany(s => s.DeployedServices).ToList(),
        };

    public List<EndpointEntity> Endpoints =>
        EntityRealm == Realm.Deployed ? m_children.OfType<EndpointEntity>().ToList() : DeployedServices.SelectMany(s => s.Endpoints).ToList();

    public List<EndpointEntity> MediatedEndpts => Endpoints.FindAll(e => !e.IsDirectEndpoint);
    public bool HasMediatedEndpoints => MediatedEndpts.Count > 0;

    /// <summary>Design-time links for services and versions, runtime links (via the endpoints) for deployed services.</summary>
    public override List<LinkEntity> ConsumedBy =>
        EntityRealm switch
        {
            Realm.Deployed => Endpoints.SelectMany(e => e.ConsumedBy).ToList(),
            Realm.Designed => [.. m_consumedBy],
            _ => ServiceVersions.SelectMany(s => s.ConsumedBy).ToList(),
        };

    /// <summary>Consuming applications at the service's level (outline applications for a service).</summary>
    public List<ApplEntity> ConsumedByApplications =>
        ConsumedBy.Select(l => EntityRealm == Realm.Backlog ? l.Consumer.Application : l.Consumer).Distinct().ToList();

    /// <summary>
    /// Moves the service to another outline application: each version to the new owner's
    /// version with the same label, each deployed service to that version's deployment in the
    /// same domain. Parts without a matching target stay where they are and make the result false.
    /// </summary>
    public bool MoveTo(ApplEntity newOwner, out string messages)
    {
        var msgs = new List<string>();
        bool ok = true;
        SoaBrowser.Reparent(this, newOwner);
        msgs.Add("Service '" + Name + "' moved to '" + newOwner.Name + "'");
        foreach (ServiceEntity ver in ServiceVersions)
        {
            ApplEntity newVer = newOwner.Originated.Find(v => v.Version == ver.ApplicationVersion.Version);
            if (newVer == null)
            {
                ok = false;
                msgs.Add("No version '" + ver.ApplicationVersion.Version + "' of '" + newOwner.Name + "' for " + ver.NameAndVersion);
                continue;
            }
            SoaBrowser.Reparent(ver, newVer);
            msgs.Add("Service version '" + ver.NameAndVersion + "' moved to '" + newVer.VerboseName + "'");
            foreach (ServiceEntity depl in ver.DeployedServices)
            {
                ApplEntity newDepl = newVer.DeployedInDomain(depl.ServiceDomain).FirstOrDefault();
                if (newDepl == null)
                {
                    ok = false;
                    msgs.Add("No deployment of '" + newVer.VerboseName + "' in " + depl.ServiceDomain.Name + " for " + depl.VerboseName);
                    continue;
                }
                SoaBrowser.Reparent(depl, newDepl);
                msgs.Add("Deployed service '" + depl.VerboseName + "' moved");
            }
        }
        messages = string.Join("\r\n", msgs);
        return ok;
    }

    protected override List<GridEntry> verboseGridFields() =>
    [
        new GridEntry("version", "Version", GridCellCode.String, Version),
        new GridEntry("provider", "Provider", GridCellCode.String, m_parent?.VerboseName),
        new GridEntry("consumers", "Consumers", GridCellCode.UInt64, (ulong)ConsumedByApplications.Count),
        new GridEntry("mediated", "Mediated", GridCellCode.Boolean, HasMediatedEndpoints),
    ];

    protected override object domainCell(ServiceDomainEntity dom, int kind)
    {
        var depl = DeployedServices.FindAll(s => s.ServiceDomain == dom);
        return kind == 0 ? depl.Count : depl.Sum(s => s.ConsumedBy.Count);
    }
}

/// <summary>Consumption: Consumer (version or deployment) uses ConsumedService (service version
/// at design time, deployed service at runtime) through ConsumedEndpoint (runtime only).</summary>
public class LinkEntity : SoaEntity
{
    public ApplEntity Consumer { get; internal set; }
    public ServiceEntity ConsumedService { get; internal set; }
    public EndpointEntity ConsumedEndpoint { get; internal set; }

    public override SoaEntity Parent => Consumer;
    public override ApplEntity Application => Consumer.Application;
    public override string EntityClassName => EntityRealm == Realm.Deployed ? "Runtime Link" : "Link";
    public override string DisplayImageKey() => EntityRealm == Realm.Deployed ? "link_rt" : "link";
    public override string VerboseName =>
        Consumer.VerboseName + " => " + ConsumedService.NameAndVersion + " <<" + ConsumedService.Parent?.VerboseName
        + (ConsumedEndpoint == null ? "" : " [" + ConsumedEndpoint.Intermediary.Name + "/" + ConsumedEndpoint.ResolutionPath + "]");

    /// <summary>Under the consumer the consumed service is named, elsewhere the consumer.</summary>
    public override string NameInContext(SoaEntity container, bool showDom = false, bool addOwner = false)
    {
        if (container == Consumer || container == Consumer.Application)
            return "=> " + ConsumedService.NameAndVersion + (addOwner ? " <<" + ConsumedService.Parent?.Name : "");
        return Consumer.NameInContext(container, showDom, addOwner);
    }

    protected override List<GridEntry> verboseGridFields() =>
    [
        new GridEntry("consumer", "Consumer", GridCellCode.String, Consumer.VerboseName),
        new GridEntry("service", "Service", GridCellCode.String, ConsumedService.NameAndVersion),
        new GridEntry("provider", "Provider", GridCellCode.String, ConsumedService.Parent?.VerboseName),
        new GridEntry("endpoint", "Endpoint", GridCellCode.String, ConsumedEndpoint?.Name),
    ];
}

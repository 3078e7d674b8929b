/*
 * Holds the loaded model in static state: the stored lists keep only outline-level objects
 * (domains, organisations, outline applications, composites, connectors), and the version and
 * deployment levels are reached from them through Originated each time a collection is read.
 * s_byId maps ids to entities for Find and for the loader. The mutation helpers keep the two
 * relations in step on both sides: attach sets the parent and adds to its children, and realise
 * sets the origin and adds to its originated list. Remove undoes these relations and detaches the
 * entity from every global list and back-reference shown here.
 */
namespace SoaScapeLib;

/// <summary>Metadata of the loaded database.</summary>
public static class Housekeeping
{
    /// <summary>Save time stamp as written in the database (ISO 8601).</summary>
    public static string LastSaveTimeDate { get; internal set; }
    /// <summary>Version of the program that last saved the database.</summary>
    public static string ProductVersionDB { get; internal set; }
}

/// <summary>Guard around the store: the database is locked while it loads.</summary>
public static class SoaBrowserProxy
{
    /// <summary>
    /// LoadDB sets this to its fullAccess argument just before parsing. A failed parse does not
    /// reset it, so only ClearInternalDbLock clears it.
    /// </summary>
    internal static bool InternalDbLock { get; set; }

    public static void ClearInternalDbLock()
    {
        InternalDbLock = false;
    }
}

/// <summary>
/// The loaded database: load, global collections, look-ups and the in-memory mutations.
/// </summary>
public static partial class SoaBrowser
{
    /// <summary>
    /// The loader fills this from the objects in s_domainsByName, so a domain keeps the same object
    /// from one load to the next.
    /// </summary>
    private static readonly List<ServiceDomainEntity> s_domains = [];
    private static readonly List<OrgEntity> s_orgs = [];
    private static readonly List<ApplEntity> s_apps = [];
    private static readonly List<CompositeApplEntity> s_composites = [];
    private static readonly List<ConnectorEntity> s_connectors = [];
    private static readonly List<ConnectorEntity> s_deployedConnectors = [];
    /// <summary>
    /// Holds every entity registered with an id, including links, whose key is consumer id +
    /// "-&gt;" + target id.
    /// </summary>
    private static readonly Dictionary<string, Entity> s_byId = [];
    private static bool s_loaded;
    /// <summary>
    /// clear does not reset this counter, so generated ids keep rising across loads. If the last
    /// generated id was "new3", the next new entity gets "new4".
    /// </summary>
    private static int s_newIds;

    public static string DatabaseName { get; private set; }
    public static string LastError { get; private set; }

    public static bool IsLoaded() => s_loaded;

    /// <summary>
    /// Each read returns a copy, so a caller that changes the list leaves the store unchanged.
    /// </summary>
    public static List<ServiceDomainEntity> AllServiceDomains => [.. s_domains];
    public static List<string> AllServiceDomainNames() => s_domains.ConvertAll(d => d.Name);
    public static ServiceDomainEntity GetServiceDomain(string name) => s_domains.Find(d => d.Name == name);

    /// <summary>Organisations, the home organisation first.</summary>
    public static List<OrgEntity> AllOrganizations => s_orgs.OrderBy(o => o.IsHomeOrganization ? 0 : 1).ToList();
    /// <summary>
    /// Null when no organisation is flagged home. AllInternalBusinessUnits then yields nothing.
    /// </summary>
    public static OrgEntity HomeOrganization => s_orgs.Find(o => o.IsHomeOrganization);
    public static IEnumerable<BusinessUnitEntity> AllInternalBusinessUnits => HomeOrganization?.BusinessUnits ?? [];
    public static IEnumerable<BusinessUnitEntity> AllExternalBusinessUnits =>
        s_orgs.Where(o => !o.IsHomeOrganization).SelectMany(o => o.BusinessUnits);

    public static List<ApplEntity> AllApplications => [.. s_apps];
    /// <summary>
    /// Versions are the originated entities of outline applications, and deployments are the
    /// originated entities of versions. Each access walks the model again.
    /// </summary>
    public static List<ApplEntity> AllApplVersions => s_apps.SelectMany(a => a.Originated).ToList();
    public static List<ApplEntity> AllDeployedApplications => AllApplVersions.SelectMany(a => a.Originated).ToList();
    public static List<CompositeApplEntity> AllComposites => [.. s_composites];
    public static List<ServiceEntity> AllServices => s_apps.SelectMany(a => a.Services).ToList();
    public static List<ServiceEntity> AllServiceVersions => AllApplVersions.SelectMany(a => a.Services).ToList();
    public static List<ServiceEntity> AllDeployedServices => AllDeployedApplications.SelectMany(a => a.Services).ToList();
    /// <summary>
    /// Links are stored on their consumer. Versions hold the design-time links and deployments hold
    /// the runtime ones.
    /// </summary>
    public static List<LinkEntity> AllDesignTimeLinks => AllApplVersions.SelectMany(a => a.m_links).ToList();
    public static List<LinkEntity> AllRuntimeLinks => AllDeployedApplications.SelectMany(a => a.m_links).ToList();
    public static List<ConnectorEntity> AllConnectors => [.. s_connectors];
    public static List<ConnectorEntity> AllDeployedConnectors => [.. s_deployedConnectors];

    /// <summary>Runtime use of registered services through their direct (non-mediated) endpoint.</summary>
    public static IEnumerable<LinkEntity> DetectRuntimeDirectLinks() => AllRuntimeLinks.Where(l => l.ConsumedEndpoint.IsDirectEndpoint);

    /// <summary>
    /// A null id returns null before the lookup, because Dictionary throws on a null key.
    /// </summary>
    internal static Entity Find(string id) => id != null && s_byId.TryGetValue(id, out var e) ? e : null;

    /// <summary>
    /// Covers organisations, business units, composites, applications and services at all three
    /// levels, and connectors. Links, endpoints, hosts, administrators and domains are not
    /// included.
    /// </summary>
    private static IEnumerable<Entity> allEntities() =>
        s_orgs.Cast<Entity>().Concat(s_orgs.SelectMany(o => o.BusinessUnits)).Concat(s_composites)
            .Concat(s_apps).Concat(AllApplVersions).Concat(AllDeployedApplications)
            .Concat(AllServices).Concat(AllServiceVersions).Concat(AllDeployedServices)
            .Concat(s_connectors).Concat(s_deployedConnectors);

    /// <summary>Gives every exported entity (agents, services, connectors) an export UUID; returns how many were missing.</summary>
    public static int CheckEnsureUuids()
    {
        int count = 0;
        // Only a null or empty Uuid is replaced, so existing export ids survive. With three such
        // entities the method returns 3.
        foreach (Entity e in allEntities().Where(e => string.IsNullOrEmpty(e.Uuid)))
        {
            e.Uuid = Guid.NewGuid().ToString();
            count++;
        }
        return count;
    }

    #region Mutations (in memory only)
    private static T register<T>(T e) where T : Entity
    {
        // An id already set is kept. An existing dictionary entry with the same id is replaced.
        e.Id ??= "new" + ++s_newIds;
        s_byId[e.Id] = e;
        return e;
    }

    private static void attach(SoaEntity child, SoaEntity parent)
    {
        // A null parent is allowed; the child then has no parent and no list holds it. The child
        // is not removed from a previous parent, which is why Reparent removes it first.
        child.m_parent = parent;
        parent?.m_children.Add(child);
    }

    private static void realise(SoaEntity next, SoaEntity origin)
    {
        next.m_origin = origin;
        origin.m_originated.Add(next);
    }

    /// <summary>Creates an outline application in bu (none when null).</summary>
    public static ApplEntity AddApplication(BusinessUnitEntity bu, string name, bool infrastructure)
    {
        // Adding to s_apps is what makes the application visible to AllApplications and to the
        // derived version and deployment lists.
        var app = register(new ApplEntity { Name = name, EntityRealm = Realm.Backlog, Infrastructure = infrastructure });
        attach(app, bu);
        s_apps.Add(app);
        return app;
    }

    public static ApplEntity AddApplicationVersion(ApplEntity appl, string version, bool infrastructure)
    {
        // A version is not put into s_apps; it is reachable only through its outline application's
        // originated list.
        var ver = register(new ApplEntity { Name = appl.Name, Version = version, EntityRealm = Realm.Designed, Infrastructure = infrastructure });
        realise(ver, appl);
        return ver;
    }

    public static ApplEntity AddDeployedApplication(ApplEntity version, ServiceDomainEntity dom, string alias, bool infrastructure)
    {
        var depl = register(new ApplEntity { Name = version.Name, Alias = alias, ServiceDomain = dom, EntityRealm = Realm.Deployed, Infrastructure = infrastructure });
        realise(depl, version);
        // The domain's deployed list is what the loader's policy analysis scans, so a deployment
        // missing from it would never be allowed by a whitelist.
        dom.m_deployed.Add(depl);
        return depl;
    }

    /// <summary>Moves a service (any level) to another application of its level.</summary>
    internal static void Reparent(SoaEntity e, SoaEntity newParent)
    {
        // Only the parent relation changes. Origin, realised entities and links stay as they are.
        e.m_parent?.m_children.Remove(e);
        attach(e, newParent);
    }

    /// <summary>Removes an entity with what it owns and realises, and the links to and from it.</summary>
    internal static void Remove(Entity e)
    {
        // Removing with "" instead of null keeps Dictionary.Remove from throwing for an entity
        // without an id.
        s_byId.Remove(e.Id ?? "");
        if (e is not SoaEntity se)
            return;
        // ToList takes a snapshot of children and realised entities before the deletes run.
        foreach (SoaEntity sub in se.m_children.Concat(se.m_originated).ToList())
            sub.Delete();
        // These are the links that consume this entity.
        foreach (LinkEntity link in se.m_consumedBy.ToList())
            link.Delete();
        se.m_parent?.m_children.Remove(se);
        se.m_origin?.m_originated.Remove(se);
        switch (se)
        {
            case LinkEntity link:
                // A runtime link is listed on its endpoint and a design-time link on its service,
                // so the owner chosen here must match where linkConsumption added it.
                link.Consumer.m_links.Remove(link);
                (link.ConsumedEndpoint ?? (SoaEntity)link.ConsumedService).m_consumedBy.Remove(link);
                break;
            case ApplEntity app:
                // These are the entity's own outgoing consumption links.
                foreach (LinkEntity link in app.m_links.ToList())
                    link.Delete();
                s_apps.Remove(app);
                app.ServiceDomain?.m_deployed.Remove(app);
                app.Host?.m_apps.Remove(app);
                app.m_composite?.m_members.Remove(app);
                // Plugs of this application are removed from every connector it is attached to.
                foreach (ConnectorEntity con in app.m_connectors)
                    con.m_plugs.RemoveAll(p => p.Item1 == app);
                break;
            case CompositeApplEntity comp:
                s_composites.Remove(comp);
                // Members stay in the model and only lose their composite back-reference.
                comp.m_members.ForEach(a => a.m_composite = null);
                break;
            case ConnectorEntity con:
                s_connectors.Remove(con);
                s_deployedConnectors.Remove(con);
                // A connector is in exactly one of the two lists depending on its level. Removing
                // it from both covers either case.
                con.m_plugs.ForEach(p => p.Item1.m_connectors.Remove(con));
                break;
            case OrgEntity org:
                s_orgs.Remove(org);
                break;
        }
    }
    #endregion
}

/*
 * Models an application at one of three levels and answers most questions by moving along its
 * realisation chain. Owner data (business unit, composite, generic flag, contacts, add-ons) lives
 * on the outline and is reached through Application, so only outline instances need it set.
 * Outline-level queries gather results from m_originated (versions, then their deployments), while
 * a version or deployment answers from its own children, m_links and m_connectors. The static
 * flags and AddOnKeys are shared by every instance and decide which rows verboseGridFields adds.
 */
namespace SoaScapeLib;

/// <summary>
/// Application at three levels: outline (Backlog), version (Designed, Origin = outline) and
/// deployment (Deployed, Origin = version, with domain, host and alias). Its children are its
/// services of the same level.
/// </summary>
public class ApplEntity : ComponentEntity
{
    internal readonly List<LinkEntity> m_links = [];            // links where it is the consumer
    internal readonly List<ConnectorEntity> m_connectors = [];
    internal readonly List<string> m_ignoredEndpoints = [];     // ids of endpoints whose unregistered use is ignored
    internal readonly Dictionary<string, string> m_addOns = [];
    internal CompositeApplEntity m_composite;
    internal bool m_generic;

    /// <summary>Show the add-on (registry) properties in grids; reset after each load.</summary>
    public static bool DisplayAddOnProperties { get; set; }
    /// <summary>List the contacts among the properties.</summary>
    public static bool ShowContactsAsProperties { get; set; }
    /// <summary>The loaded database has add-on properties.</summary>
    public static bool HasAddOnProperties => AddOnKeys.Count > 0;
    /// <summary>Every add-on key of the loaded database: one column each for every application.</summary>
    internal static List<string> AddOnKeys { get; set; } = [];

    /// <summary>
    /// Own label only; when null, Version asks the origin, so a deployment without a label shows
    /// its version's, for example "2.1" giving "Billing v2.1".
    /// </summary>
    private string m_version;
    /// <summary>Version label (a deployment gives its version's).</summary>
    public string Version { get => m_version ?? (m_origin as ApplEntity)?.Version; internal set => m_version = value; }
    public string Alias { get; internal set; }
    public HostEntity Host { get; internal set; }
    public List<PolicyKey> PolicyKeys { get; internal set; }

    /// <summary>
    /// Hides the base member to give a typed list; the cast throws if any originated entity is not
    /// an ApplEntity.
    /// </summary>
    public new List<ApplEntity> Originated => m_originated.Cast<ApplEntity>().ToList();

    /// <summary>
    /// The cast requires OutlineOrigin to be an ApplEntity; every owner property below depends on
    /// it.
    /// </summary>
    public override ApplEntity Application => (ApplEntity)OutlineOrigin;
    public BusinessUnitEntity BusinessUnit => Application.m_parent as BusinessUnitEntity;
    public CompositeApplEntity Composite => Application.m_composite;
    /// <summary>
    /// True if the outline is flagged or its business unit is generic; a missing business unit
    /// counts as not generic.
    /// </summary>
    public bool Generic => Application.m_generic || (BusinessUnit?.Generic ?? false);
    /// <summary>
    /// A missing business unit or organization makes the ?? yield true, so such applications count
    /// as internal.
    /// </summary>
    public bool IsExternal => !(BusinessUnit?.Organization?.IsHomeOrganization ?? true);

    public override string EntityClassName =>
        EntityRealm switch { Realm.Designed => "Application Version", Realm.Deployed => "Deployed Application", _ => "Application" };

    public override string VerboseName =>
        EntityRealm switch
        {
            Realm.Designed => Name + " v" + Version,
            Realm.Deployed => Name + " v" + Version + " @" + ServiceDomain?.Name + aliasText,
            _ => Name,
        };
    private string aliasText => string.IsNullOrEmpty(Alias) ? "" : " (" + Alias + ")";
    protected override string ShortName => EntityRealm == Realm.Backlog ? Name : Name + " v" + Version + aliasText;
    public override string VerboseName2 => VerboseName + " [" + BusinessUnit?.Name + "]";
    public string VerboseName2InDomain => ServiceDomain == null ? VerboseName2 : VerboseName2 + " in " + ServiceDomain.Name;
    /// <summary>
    /// Same example as a tree path: "Sales/Billing/3/Prod (b1)"; an outline gives just
    /// "Sales/Billing".
    /// </summary>
    public string VerboseTreeName =>
        BusinessUnit?.Name + "/" + Name + (EntityRealm == Realm.Backlog ? "" : "/" + Version)
        + (ServiceDomain == null ? "" : "/" + ServiceDomain.Name + aliasText);

    public override string DisplayImageKey() =>
        EntityRealm switch { Realm.Designed => "appl_ver", Realm.Deployed => "appl_depl", _ => IsExternal ? "appl_external" : "appl" };

    public override List<ApplEntity> Applications => [this];
    public override List<ServiceEntity> Services => m_children.OfType<ServiceEntity>().ToList();
    public bool HasServices => Services.Count > 0;

    /// <summary>
    /// A deployment maps its deployed services back to their versions through m_origin, and
    /// Distinct merges two deployed services made from the same version.
    /// </summary>
    public override List<ServiceEntity> ServiceVersions =>
        EntityRealm switch
        {
            Realm.Backlog => Services.SelectMany(s => s.ServiceVersions).ToList(),
            Realm.Designed => Services,
            _ => Services.Select(s => (ServiceEntity)s.m_origin).Distinct().ToList(),
        };

    /// <summary>
    /// Below the deployment level it recurses: outline to versions to deployments, collecting each
    /// deployment's children.
    /// </summary>
    public override List<ServiceEntity> DeployedServices =>
        EntityRealm == Realm.Deployed ? Services : Originated.SelectMany(a => a.DeployedServices).ToList();

    public List<ServiceEntity> MediatedDeployedServices => DeployedServices.FindAll(s => s.HasMediatedEndpoints);

    /// <summary>Links where it is the consumer: design-time for versions (of an outline), runtime for deployments.</summary>
    public override List<LinkEntity> LinksAsConsumer() =>
        EntityRealm == Realm.Backlog ? Originated.SelectMany(a => a.LinksAsConsumer()).ToList() : [.. m_links];

    /// <summary>Services consumed at its own level (outline services, versions or deployed services).</summary>
    public override List<ServiceEntity> ConsumedServices =>
        EntityRealm == Realm.Backlog
            ? Originated.SelectMany(a => a.ConsumedServices).Select(s => (ServiceEntity)s.m_origin).Distinct().ToList()
            : m_links.Select(l => l.ConsumedService).Distinct().ToList();

    /// <summary>
    /// Rebuilds ConsumedServices on each call, which for an outline walks all its versions.
    /// </summary>
    public bool IsConsumer => ConsumedServices.Count > 0;

    /// <summary>
    /// Links with no resolved endpoint are dropped, so design-time links usually add nothing here.
    /// </summary>
    public List<EndpointEntity> ConsumedEndpoints =>
        LinksAsConsumer().Select(l => l.ConsumedEndpoint).Where(e => e != null).Distinct().ToList();

    /// <summary>Links consuming its services.</summary>
    public override List<LinkEntity> ConsumedBy => Services.SelectMany(s => s.ConsumedBy).ToList();

    /// <summary>Applications of the same level consuming its services.</summary>
    public List<ApplEntity> ConsumedByApplications => Services.SelectMany(s => s.ConsumedByApplications).Distinct().ToList();

    /// <summary>
    /// A version shares the outline's connectors; outlines and deployments return a copy of their
    /// own list.
    /// </summary>
    public override List<ConnectorEntity> Connectors =>
        EntityRealm == Realm.Designed ? Application.Connectors : [.. m_connectors];

    /// <summary>
    /// Recurses down the chain; a deployment returns itself only when its domain is the very same
    /// dom object.
    /// </summary>
    public override List<ApplEntity> ApplicationsInDomain(ServiceDomainEntity dom) =>
        EntityRealm switch
        {
            Realm.Deployed => ServiceDomain == dom ? [this] : [],
            _ => Originated.SelectMany(a => a.ApplicationsInDomain(dom)).ToList(),
        };

    public List<ApplEntity> DeployedInDomain(ServiceDomainEntity dom) => ApplicationsInDomain(dom);

    /// <summary>
    /// Counts direct descendants only: versions for an outline, deployments for a version.
    /// </summary>
    public bool HasMultipleDeployments() => m_originated.Count > 1;

    /// <summary>
    /// Matches by endpoint id; a null ep throws.
    /// </summary>
    public bool CheckIsIgnoringConsume(EndpointEntity ep) => m_ignoredEndpoints.Contains(ep.Id);

    /// <summary>
    /// Contacts are held on the outline alone; other levels delegate to it.
    /// </summary>
    public override List<AdministratorEntity> GetOwnContacts() =>
        EntityRealm == Realm.Backlog ? [.. m_contacts] : Application.GetOwnContacts();

    protected override List<GridEntry> verboseGridFields()
    {
        // These three rows appear at every level; the version and deployment rows are added below.
        List<GridEntry> fields =
        [
            new GridEntry("bu", "Business Unit", GridCellCode.String, BusinessUnit?.Name),
            new GridEntry("composite", "Composite", GridCellCode.String, Composite?.Name),
            new GridEntry("external", "External", GridCellCode.Boolean, IsExternal),
        ];
        if (EntityRealm != Realm.Backlog)
            fields.Add(new GridEntry("version", "Version", GridCellCode.String, Version));
        if (EntityRealm == Realm.Deployed)
        {
            fields.Add(new GridEntry("alias", "Deployment Alias", GridCellCode.String, Alias));
            fields.Add(new GridEntry("host", "Host", GridCellCode.String, Host?.Name));
        }
        if (ShowContactsAsProperties)
            fields.Add(new GridEntry("contacts", "Contacts", GridCellCode.Text, string.Join(", ", GetOwnContacts().Select(c => c.Email))));
        // Values come from the outline's m_addOns, and a missing key yields an empty string, so
        // every application gets one row per key.
        if (DisplayAddOnProperties)
            fields.AddRange(AddOnKeys.Select(k => new GridEntry("addon_" + k, k, GridCellCode.String,
                Application.m_addOns.TryGetValue(k, out var value) ? value : "")));
        return fields;
    }

    /// <summary>
    /// Kind 0 counts deployments in dom; any other kind sums, over those deployments, the
    /// applications consuming their services.
    /// </summary>
    protected override object domainCell(ServiceDomainEntity dom, int kind) =>
        kind == 0 ? ApplicationsInDomain(dom).Count : ApplicationsInDomain(dom).Sum(a => a.ConsumedByApplications.Count);

    /// <summary>Columns of the versions/deployments grid: name, alias, version, business unit,
    /// description, link, then the deployments per domain.</summary>
    public List<GridEntry> GetGridFieldsDeplVers(bool allowEdit, bool newLineAllowed)
    {
        // The upper-case codes alias the plain ones, so these columns share kinds with the
        // property grid; Link is null when the outline has no "url" add-on.
        List<GridEntry> fields =
        [
            new GridEntry("name", "Name", GridCellCode.STRING, Name),
            new GridEntry("alias", "Deployment Alias", GridCellCode.STRING, Alias),
            new GridEntry("version", "Version", GridCellCode.STRING, Version),
            new GridEntry("bu", "Business Unit", GridCellCode.STRING, BusinessUnit?.Name),
            new GridEntry("description", "Description", GridCellCode.TEXT, lines(Description, newLineAllowed), allowEdit),
            new GridEntry("url", "Link", GridCellCode.LINK, Application.m_addOns.TryGetValue("url", out var url) ? url : null),
        ];
        // One column per domain listing the deployments there, alias first else name; for two
        // deployments, one aliased a1 and one plain Billing, the cell reads "a1, Billing".
        foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains)
            fields.Add(new GridEntry(dom.Name, dom.Name, GridCellCode.COMBINED,
                string.Join(", ", ApplicationsInDomain(dom).Select(a => string.IsNullOrEmpty(a.Alias) ? a.Name : a.Alias)), allowEdit));
        return remember(fields);
    }
}

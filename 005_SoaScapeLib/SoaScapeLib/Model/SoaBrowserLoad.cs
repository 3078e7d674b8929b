/*
 * Reads the database file, which is a single JSON document, into DbFile records and builds the
 * in-memory model from them. Loader.Run first creates entities in a fixed order: domains,
 * administrators, hosts, intermediaries, then organisations with their business units and
 * applications. Each application brings its services, versions, deployments and endpoints. Later
 * passes resolve references by id that may point to records appearing further on: intermediary
 * components, composites, connectors, endpoint intermediaries and cascades, consumption links,
 * registry endpoints and access policies. get throws on an id that is not yet registered, so a
 * reference resolves only if its target was created in an earlier step. Any exception clears the
 * whole model and LoadDB returns false with LastError set.
 */
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using ApiUseInfo;

namespace SoaScapeLib;

public static partial class SoaBrowser
{
    /// <summary>
    /// Loads the database file (one JSON document) and links every relation. On a missing or
    /// unreadable file it returns false and LastError says why; the previous model is then gone.
    /// fullAccess locks the database until SoaBrowserProxy.ClearInternalDbLock.
    /// </summary>
    public static bool LoadDB(string databaseName, bool fullAccess)
    {
        // Clearing first means that any failure leaves an empty model with IsLoaded false.
        clear();
        // Only the file name is kept for display; a null path stays null.
        DatabaseName = databaseName == null ? null : Path.GetFileName(databaseName);
        LastError = null;
        if (string.IsNullOrEmpty(databaseName) || !File.Exists(databaseName))
        {
            LastError = "Database file not found: " + databaseName;
            return false;
        }
        SoaBrowserProxy.InternalDbLock = fullAccess;
        try
        {
            // Deserialize returns null for a document that is the JSON literal null. Turning that
            // into an exception lets the single catch handle it.
            var db = JsonSerializer.Deserialize<DbFile>(File.ReadAllText(databaseName), s_jsonOptions)
                     ?? throw new JsonException("the file holds no database");
            if (db.Housekeeping == null)
                throw new JsonException("'Housekeeping' is missing");
            new Loader(db).Run();
        }
        catch (Exception ex)
        {
            // Entities created before the error are registered already. Clearing removes this
            // half-built model.
            clear();
            LastError = "Cannot read database '" + databaseName + "': " + ex.Message;
            return false;
        }
        s_loaded = true;
        return true;
    }

    private static void clear()
    {
        s_loaded = false;
        s_domains.Clear(); s_orgs.Clear(); s_apps.Clear(); s_composites.Clear();
        s_connectors.Clear(); s_deployedConnectors.Clear(); s_byId.Clear();
        Housekeeping.LastSaveTimeDate = null;
        Housekeeping.ProductVersionDB = null;
        // Run sets this again from the loaded applications.
        ApplEntity.AddOnKeys = [];
        // A kept domain is filled again only when the next file holds it; else it stays empty.
        foreach (var dom in s_domainsByName.Values)
        {
            // The name is kept because it is the key in s_domainsByName; the id and description
            // come from the next file.
            dom.Id = null; dom.Description = null;
            dom.m_deployed.Clear(); dom.m_gateways.Clear();
        }
    }

    /// <summary>
    /// Keyed by domain name; a null name is stored under "".
    /// </summary>
    private static readonly Dictionary<string, ServiceDomainEntity> s_domainsByName = [];

    /// <summary>
    /// Enum values are read from their names, and comments in the file are skipped. Property names
    /// match case-sensitively, since that is the default here.
    /// </summary>
    private static readonly JsonSerializerOptions s_jsonOptions = new()
    {
        Converters = { new JsonStringEnumConverter() },
        ReadCommentHandling = JsonCommentHandling.Skip,
    };

    #region File format
    /// <summary>
    /// A section missing from the file defaults to an empty list. Housekeeping has no default, and
    /// LoadDB rejects a file without it.
    /// </summary>
    private sealed class DbFile
    {
        public HousekeepingRec Housekeeping { get; set; }
        public List<Rec> ServiceDomains { get; set; } = [];
        public List<Rec> Administrators { get; set; } = [];
        public List<Rec> Hosts { get; set; } = [];
        public List<Rec> Intermediaries { get; set; } = [];
        public List<Rec> Organizations { get; set; } = [];
        public List<Rec> Composites { get; set; } = [];
        public List<Rec> Connectors { get; set; } = [];
        public List<Rec> Registry { get; set; } = [];
    }

    private sealed class HousekeepingRec
    {
        public string LastSaveTimeDate { get; set; }
        public string ProductVersion { get; set; }
    }

    /// <summary>One record of any kind; each kind uses the fields it needs.</summary>
    private sealed class Rec
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Uuid { get; set; }
        public bool Home { get; set; }
        public bool Generic { get; set; }
        public bool Infrastructure { get; set; }
        public string Version { get; set; }
        public string Of { get; set; }              // realised entity (service of a service version, ...)
        public string Domain { get; set; }
        public string Alias { get; set; }
        public string Host { get; set; }
        public string HostingEnv { get; set; }
        public string Email { get; set; }
        public string Intermediary { get; set; }    // none: direct endpoint
        public string InfraComponent { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// An endpoint without this field is enabled.
        /// </summary>
        public bool Enabled { get; set; } = true;
        public bool Surrogate { get; set; }
        public string CascadedTo { get; set; }
        public string Attached { get; set; }
        public string GivenName { get; set; }
        public string ServiceName { get; set; }
        public string ApplicationName { get; set; }
        /// <summary>
        /// Enum fields left out of a record take the value 0.
        /// </summary>
        public ConnType Type { get; set; }
        public string App { get; set; }
        public ApplRole Role { get; set; }
        public Rec Policy { get; set; }
        public Dictionary<string, string> AddOns { get; set; } = [];
        public List<Rec> BusinessUnits { get; set; } = [];
        public List<Rec> Applications { get; set; } = [];
        public List<Rec> Services { get; set; } = [];
        public List<Rec> Versions { get; set; } = [];
        public List<Rec> Deployments { get; set; } = [];
        public List<Rec> Endpoints { get; set; } = [];
        public List<Rec> Plugs { get; set; } = [];
        public List<string> Members { get; set; } = [];
        public List<string> Contacts { get; set; } = [];
        public List<string> PolicyKeys { get; set; } = [];
        public List<string> IgnoresConsume { get; set; } = [];
        public List<string> Consumes { get; set; } = [];
        public List<string> Addresses { get; set; } = [];
        public List<string> Keys { get; set; } = [];
        public List<string> Ips { get; set; } = [];
    }
    #endregion

    /// <summary>Builds the model from the records: entities first, then the relations by id.</summary>
    private sealed class Loader(DbFile db)
    {
        /// <summary>
        /// These three lists collect references while entities are created and are resolved only
        /// after every entity exists.
        /// </summary>
        private readonly List<(ApplEntity version, List<string> ids)> m_designUse = [];
        private readonly List<(ApplEntity depl, List<string> ids)> m_runtimeUse = [];
        private readonly List<(EndpointDB ep, Rec rec)> m_endpoints = [];
        /// <summary>
        /// Holds one synthetic "direct" intermediary per domain, created on first use. It is not
        /// entered in s_byId.
        /// </summary>
        private readonly Dictionary<ServiceDomainEntity, IntermediaryEntity> m_direct = [];

        /// <summary>
        /// A null id means the reference is optional and yields null. An unknown id, or one of
        /// another type, throws and aborts the load.
        /// </summary>
        private T get<T>(string id) where T : Entity =>
            id == null ? null : Find(id) as T ?? throw new InvalidDataException("unknown " + typeof(T).Name + " id '" + id + "'");

        private T make<T>(Rec r, SoaEntity parent, Realm realm) where T : SoaEntity, new()
        {
            // Ids of these records are required and unique. A second record with id "a1" stops the
            // load.
            if (r.Id == null || s_byId.ContainsKey(r.Id))
                throw new InvalidDataException("missing or repeated id '" + r.Id + "'");
            // Name may still be null here; callers fill it afterwards from the entity they
            // realise.
            var e = new T { Id = r.Id, Name = r.Name, Description = r.Description, Uuid = r.Uuid, EntityRealm = realm, Infrastructure = r.Infrastructure };
            s_byId[r.Id] = e;
            attach(e, parent);
            return e;
        }

        /// <summary>
        /// The id is optional here and has no uniqueness check; a repeated id replaces the earlier
        /// dictionary entry. No parent is attached.
        /// </summary>
        private T makePlain<T>(Rec r) where T : Entity, new()
        {
            var e = new T { Id = r.Id, Name = r.Name, Description = r.Description };
            if (r.Id != null)
                s_byId[r.Id] = e;
            return e;
        }

        /// <summary>
        /// A domain keeps its object from load to load (by name), so that what holds a domain of
        /// the previous load, such as the tree choices, holds the same domain of this one.
        /// </summary>
        private static ServiceDomainEntity domain(Rec r)
        {
            // A domain name already seen reuses the object from the previous load, and its fields
            // are overwritten.
            if (!s_domainsByName.TryGetValue(r.Name ?? "", out var dom))
                s_domainsByName[r.Name ?? ""] = dom = new ServiceDomainEntity();
            dom.Id = r.Id; dom.Name = r.Name; dom.Description = r.Description;
            if (r.Id != null)
                s_byId[r.Id] = dom;
            return dom;
        }

        public void Run()
        {
            Housekeeping.LastSaveTimeDate = db.Housekeeping.LastSaveTimeDate;
            Housekeeping.ProductVersionDB = db.Housekeeping.ProductVersion;
            // Domains come first because hosts, intermediaries, deployments and connectors look
            // them up by id.
            s_domains.AddRange(db.ServiceDomains.Select(domain));
            foreach (Rec r in db.Administrators)
                make<AdministratorEntity>(r, null, Realm.Backlog).Email = r.Email;
            foreach (Rec r in db.Hosts)
            {
                var host = make<HostEntity>(r, null, Realm.Deployed);
                host.HostingEnv = r.HostingEnv;
                // A host without a domain gets null. Its address entities are attached to the host
                // but not registered.
                host.ServiceDomain = get<ServiceDomainEntity>(r.Domain);
                foreach (string address in r.Addresses)
                    attach(new AddressEntity { Name = address, EntityRealm = Realm.Deployed, ServiceDomain = host.ServiceDomain }, host);
            }
            foreach (Rec r in db.Intermediaries)
            {
                // Intermediaries are made before the organisations so that endpoints can find
                // them. Their component application is resolved in a later pass.
                var gw = makePlain<IntermediaryEntity>(r);
                gw.ServiceDomain = get<ServiceDomainEntity>(r.Domain);
                // An intermediary record must name a domain; with none, this line throws and the
                // load fails.
                gw.ServiceDomain.m_gateways.Add(gw);
            }
            foreach (Rec o in db.Organizations)
            {
                var org = make<OrgEntity>(o, null, Realm.Backlog);
                org.IsHomeOrganization = o.Home;
                s_orgs.Add(org);
                foreach (Rec b in o.BusinessUnits)
                {
                    var bu = make<BusinessUnitEntity>(b, org, Realm.Backlog);
                    bu.Generic = b.Generic;
                    foreach (Rec a in b.Applications)
                        application(a, bu);
                }
            }
            // This pass needs the applications, which exist only after the organisations loop.
            foreach (Rec r in db.Intermediaries)
                get<IntermediaryEntity>(r.Id).InfraComponent = get<ApplEntity>(r.InfraComponent);
            foreach (Rec c in db.Composites)
            {
                var comp = make<CompositeApplEntity>(c, null, Realm.Backlog);
                s_composites.Add(comp);
                // Each member must be an id of an application already created.
                foreach (ApplEntity app in c.Members.Select(get<ApplEntity>))
                {
                    comp.m_members.Add(app);
                    app.m_composite = comp;
                }
            }
            foreach (Rec c in db.Connectors)
            {
                var con = connector(c, Realm.Backlog, s_connectors);
                foreach (Rec d in c.Deployments)
                {
                    // A deployed connector takes its type from its outline record, replacing any
                    // type of its own.
                    d.Type = c.Type;
                    realise(connector(d, Realm.Deployed, s_deployedConnectors), con);
                }
            }
            // Endpoints are complete only after every deployment has been loaded.
            linkEndpoints();
            linkConsumption();
            // Registry endpoints come after consumption because their policies read each
            // endpoint's consumers. Attached also needs the database endpoints to exist.
            foreach (Rec r in db.Registry)
                registryEndpoint(r);
            foreach (var (ep, rec) in m_endpoints.Where(x => x.rec.Policy != null))
                ep.Tag = policy(ep, rec.Policy);
            // Add-on keys are gathered from outline applications only, without duplicates.
            ApplEntity.AddOnKeys = s_apps.SelectMany(a => a.m_addOns.Keys).Distinct().ToList();
        }

        private void application(Rec a, BusinessUnitEntity bu)
        {
            var app = make<ApplEntity>(a, bu, Realm.Backlog);
            s_apps.Add(app);
            app.m_generic = a.Generic;
            app.PolicyKeys = policyKeys(a);
            foreach (var kv in a.AddOns)
                app.m_addOns[kv.Key] = kv.Value;
            app.m_contacts.AddRange(a.Contacts.Select(get<AdministratorEntity>));
            // Outline services are made before the versions so that the version services' Of
            // references resolve.
            foreach (Rec s in a.Services)
                make<ServiceEntity>(s, app, Realm.Backlog);
            foreach (Rec v in a.Versions)
            {
                // A version has no parent; realise connects it to its outline application.
                var ver = make<ApplEntity>(v, null, Realm.Designed);
                ver.Name ??= app.Name;
                ver.Version = v.Version;
                realise(ver, app);
                // The consumed ids are resolved later because they may name services of
                // applications not yet read.
                m_designUse.Add((ver, v.Consumes));
                foreach (Rec s in v.Services)
                    service(s, ver, Realm.Designed);
                foreach (Rec d in v.Deployments)
                    deployment(d, ver);
            }
        }

        private ServiceEntity service(Rec s, ApplEntity provider, Realm realm)
        {
            // Of must name a service already created: the outline service for a service version,
            // or the version's service for a deployed one. The version's services are built before
            // its deployments.
            var origin = get<ServiceEntity>(s.Of);
            s.Name ??= origin.Name;
            var svc = make<ServiceEntity>(s, provider, realm);
            // A missing name or version is taken from the origin. A deployed service realising
            // "Orders v2" without its own fields becomes "Orders v2".
            svc.Version = s.Version ?? origin.Version;
            svc.ServiceDomain = provider.ServiceDomain;
            // A service is infrastructure if either its own record or its provider says so.
            svc.Infrastructure |= provider.Infrastructure;
            realise(svc, origin);
            return svc;
        }

        private void deployment(Rec d, ApplEntity ver)
        {
            var depl = make<ApplEntity>(d, null, Realm.Deployed);
            depl.Name ??= ver.Name;
            depl.Alias = d.Alias;
            // A deployment must name a domain, since it is added to that domain's deployed list
            // below. The host is optional.
            depl.ServiceDomain = get<ServiceDomainEntity>(d.Domain);
            depl.Host = get<HostEntity>(d.Host);
            depl.Host?.m_apps.Add(depl);
            depl.PolicyKeys = policyKeys(d);
            depl.m_ignoredEndpoints.AddRange(d.IgnoresConsume);
            realise(depl, ver);
            depl.ServiceDomain.m_deployed.Add(depl);
            m_runtimeUse.Add((depl, d.Consumes));
            foreach (Rec s in d.Services)
            {
                var svc = service(s, depl, Realm.Deployed);
                foreach (Rec e in s.Endpoints)
                {
                    // An endpoint without a name takes the name of its service.
                    e.Name ??= svc.Name;
                    var ep = make<EndpointDB>(e, svc, Realm.Deployed);
                    ep.ServiceDomain = depl.ServiceDomain;
                    ep.IsEnabled = e.Enabled;
                    ep.ResolutionPath = e.Path;
                    m_endpoints.Add((ep, e));
                }
            }
        }

        /// <summary>
        /// Null rather than empty when the record has no keys, so the policy check falls back to
        /// the outline application's keys.
        /// </summary>
        private List<PolicyKey> policyKeys(Rec r) =>
            r.PolicyKeys.Count == 0 ? null : r.PolicyKeys.ConvertAll(k => new PolicyKey { Name = k });

        private ConnectorEntity connector(Rec c, Realm realm, List<ConnectorEntity> list)
        {
            var con = make<ConnectorEntity>(c, null, realm);
            con.Type = c.Type;
            con.ServiceDomain = get<ServiceDomainEntity>(c.Domain);
            list.Add(con);
            foreach (Rec p in c.Plugs)
            {
                var app = get<ApplEntity>(p.App);
                // The plugged application must already exist, which holds because connectors
                // follow the organisations. The Contains check stops an application that plugs
                // twice from listing the connector twice.
                con.m_plugs.Add(Tuple.Create(app, p.Role));
                if (!app.m_connectors.Contains(con))
                    app.m_connectors.Add(con);
            }
            return con;
        }

        /// <summary>Intermediaries (a 'direct' one per domain for the provider's own endpoints) and cascades.</summary>
        private void linkEndpoints()
        {
            foreach (var (ep, rec) in m_endpoints)
            {
                // An endpoint without an intermediary is a direct one and uses its domain's
                // synthetic direct intermediary.
                ep.IsDirectEndpoint = rec.Intermediary == null;
                ep.Intermediary = ep.IsDirectEndpoint ? direct(ep.ServiceDomain) : get<IntermediaryEntity>(rec.Intermediary);
                // The cascade target may be any endpoint id. Its list of sources is created on
                // first use.
                var to = get<EndpointEntity>(rec.CascadedTo);
                if (to == null)
                    continue;
                ep.CascadedTo = to;
                (to.m_cascadedFrom ??= []).Add(ep);
            }
        }

        private IntermediaryEntity direct(ServiceDomainEntity dom)
        {
            if (!m_direct.TryGetValue(dom, out var gw))
                m_direct[dom] = gw = new IntermediaryEntity { Name = "direct", ServiceDomain = dom };
            return gw;
        }

        /// <summary>Design-time use (version → service version) and runtime use (deployment → endpoint).</summary>
        private void linkConsumption()
        {
            // At design time the consumed entity is the service version itself, so target and
            // service are the same object.
            foreach (var (ver, ids) in m_designUse)
                foreach (ServiceEntity sv in ids.Select(get<ServiceEntity>))
                    consume(ver, sv, sv, null);
            // At runtime the ids name endpoints. The service is the endpoint's parent, so that
            // parent must be a service.
            foreach (var (depl, ids) in m_runtimeUse)
                foreach (EndpointEntity ep in ids.Select(get<EndpointEntity>))
                    consume(depl, ep, (ServiceEntity)ep.m_parent, ep);
        }

        private static void consume(ApplEntity consumer, SoaEntity target, ServiceEntity svc, EndpointEntity ep)
        {
            // The id joins the consumer id and the target id, for example "d5->e9".
            var link = new LinkEntity
            {
                Id = consumer.Id + "->" + target.Id, Name = consumer.Name + " => " + svc.Name,
                Consumer = consumer, ConsumedService = svc, ConsumedEndpoint = ep,
                EntityRealm = consumer.EntityRealm, ServiceDomain = consumer.ServiceDomain,
            };
            s_byId[link.Id] = link;
            consumer.m_links.Add(link);
            target.m_consumedBy.Add(link);
        }

        private void registryEndpoint(Rec r)
        {
            // Registry endpoints have no parent, and their Name falls back to the given name.
            var ep = makePlain<EndpointRegistry>(r);
            ep.Name ??= r.GivenName;
            ep.EntityRealm = Realm.Deployed;
            ep.ServiceDomain = get<ServiceDomainEntity>(r.Domain);
            ep.Intermediary = get<IntermediaryEntity>(r.Intermediary);
            ep.IntermediaryGivenName = r.GivenName;
            ep.ServiceName = r.ServiceName;
            ep.ApplicationName = r.ApplicationName;
            ep.IsEnabled = r.Enabled;
            ep.IsSurrogateEndpoint = r.Surrogate;
            // The pairing is set on both sides so that each endpoint can reach the other.
            ep.AttachedEndpointDB = get<EndpointDB>(r.Attached);
            if (ep.AttachedEndpointDB != null)
                ep.AttachedEndpointDB.AttachedEndpointRegistry = ep;
            // Without a policy record the endpoint gets an empty policy object.
            ep.Tag = r.Policy == null ? new EndpointPolicy() : policy(ep, r.Policy);
        }

        /// <summary>
        /// Analyses a whitelist against the registered use of ep: an open policy allows every use;
        /// otherwise deployments in its domain are allowed by a policy key or by an address of their host.
        /// </summary>
        private static EndpointPolicy policy(EndpointEntity ep, Rec rec)
        {
            var pol = new EndpointPolicy();
            var info = pol.AccessInfo;
            info.CertKeyList.AddRange(rec.Keys.Select(k => new AccessRestriction(RestrictionType.CertificateSubjectDN) { Key = k }));
            info.IpList.AddRange(rec.Ips.Select(ip => new IpRestriction { IpNumber = ip, CombinedUse = CombiUse.Simple }));
            // The policy is open only when it lists neither keys nor addresses. The algorithm
            // index is 1 when open and 0 when restricted.
            info.IsOpen = rec.Keys.Count == 0 && rec.Ips.Count == 0;
            info.HasRestrictions = !info.IsOpen;
            info.AccessAlgorithmIdx = info.IsOpen ? 1 : 0;
            if (info.IsOpen)
            {
                // An open policy registers every existing use.
                pol.RegisteredUse.AddRange(ep.m_consumedBy);
                return pol;
            }
            // Only deployments in the endpoint's domain can be allowed. An endpoint without a
            // domain allows none.
            var domainApps = ep.ServiceDomain?.m_deployed ?? [];
            // A deployment's own keys take precedence; only when it has none are the outline
            // application's keys compared with the whitelist.
            bool byKey(ApplEntity a) => (a.PolicyKeys ?? a.Application.PolicyKeys)?.Any(k => rec.Keys.Contains(k.Identification)) == true;
            bool byIp(ApplEntity a) => a.Host != null && a.Host.Addresses.Any(x => rec.Ips.Contains(x.Address));
            var allowed = domainApps.Where(a => byKey(a) || byIp(a)).ToList();
            // Each existing link goes to RegisteredUse when its consumer is allowed, otherwise to
            // DeletedUse.
            foreach (LinkEntity link in ep.m_consumedBy)
                (allowed.Contains(link.Consumer) ? pol.RegisteredUse : pol.DeletedUse).Add(link);
            // Allowed deployments that do not consume the endpoint are reported as unregistered
            // use.
            pol.UnregisteredUse.AddRange(allowed.Where(a => !ep.m_consumedBy.Any(l => l.Consumer == a)).Select(a => new UnregisteredApp(a)));
            // Hosts without deployments whose address is on the whitelist are listed as undefined
            // use.
            pol.UndefinedUseIp.AddRange(s_byId.Values.OfType<HostEntity>()
                .Where(h => h.m_apps.Count == 0 && h.Addresses.Any(x => rec.Ips.Contains(x.Address))));
            var knownKeys = domainApps.SelectMany(a => (a.PolicyKeys ?? []).Concat(a.Application.PolicyKeys ?? [])).Select(k => k.Identification);
            // Whitelist keys that no deployment in the domain or its outline application holds are
            // undefined. With keys {k1, k2} and only k1 known, k2 is listed.
            pol.UndefinedUseKey.AddRange(rec.Keys.Except(knownKeys).Select(k => new PolicyKey { Name = k }));
            return pol;
        }
    }
}

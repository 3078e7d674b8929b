/*
 * Builds an ArchiMate model from the loaded SoaScape database, shaped by an ArchiRepDef. Build
 * fills the model header from the database name and runs the builder only when a database is
 * loaded and, for a runtime export, the service domain exists. run adds application elements
 * first, then business units and composites, APIs with their endpoints, connectors and hosts.
 * Later steps reach applications through find, which follows each entity's Origin chain, so an API
 * or connector whose applications have no element is skipped. Elements are de-duplicated by key in
 * m_map, relations by type, source and target in m_relKeys, and identifiers in m_ids.
 */
using System.Security.Cryptography;
using System.Text;
using SoaScapeLib;

namespace ArchiMateExchange
{
    /// <summary>The content of one ArchiMate model: the model header, its elements and relationships.</summary>
    internal class ArchiModelContent
    {
        /// <summary>
        /// Identifier stays null until Build sets it.
        /// </summary>
        internal string Identifier, Name = "", Documentation = "";
        internal Dictionary<string, string> Properties = new Dictionary<string, string>();
        internal List<ArchiElement> Elements = new List<ArchiElement>();
        internal List<ArchiRelation> Relations = new List<ArchiRelation>();
    }

    /// <summary>
    /// Builds the ArchiMate model of the loaded SoaScape database as an exchange definition
    /// chooses: applications (outline, or deployed in the definition's domain), business units and
    /// composites, APIs with their consumers, endpoints and intermediaries, hosts and connectors.
    /// </summary>
    internal class ArchiBuilder
    {
        private readonly ArchiRepDef m_def;
        private readonly ArchiModelContent m_model = new ArchiModelContent();
        /// <summary>
        /// Keys are mostly entity objects, but intermediaries are keyed by the string
        /// "intermediary|" plus their name, so endpoints behind same-named intermediaries share one
        /// element.
        /// </summary>
        private readonly Dictionary<object, ArchiElement> m_map = new Dictionary<object, ArchiElement>();
        /// <summary>
        /// m_relKeys holds "type|sourceId|targetId" strings so a repeated relation call adds
        /// nothing; m_ids holds every element identifier issued so far.
        /// </summary>
        private readonly HashSet<string> m_relKeys = new HashSet<string>(), m_ids = new HashSet<string>();

        private ArchiBuilder(ArchiRepDef def) { m_def = def; }

        internal static ArchiModelContent Build(ArchiRepDef def)
        {
            ArchiBuilder b = new ArchiBuilder(def);
            string db = string.IsNullOrEmpty(SoaBrowser.DatabaseName) ? "SoaScape" : Path.GetFileNameWithoutExtension(SoaBrowser.DatabaseName);
            // The identifier is hashed from the database name, so exporting the same database
            // again yields the same model identifier.
            b.m_model.Identifier = "id-" + Hash("model|" + db);
            b.m_model.Name = "SoaScape " + db;
            b.m_model.Documentation = "Exported from the SoaScape database " + db + (def.Runtime ? ", service domain " + def.ServiceDomain : "");
            // Otherwise the model has only its header and no elements or relations.
            if (SoaBrowser.IsLoaded() && (!def.Runtime || def.GetServiceDomain() != null))
                b.run();
            return b.m_model;
        }

        /// <summary>A stable identifier part from a text (an MD5-based GUID).</summary>
        internal static string Hash(string text)
        {
            // An MD5 hash is 16 bytes, exactly what the Guid constructor takes, so the same text
            // always gives the same GUID string.
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).ToString();
        }

        /// <summary>
        /// Relation codes become ArchiMate relation names and independent endpoints become
        /// application components; every other code uses its enum name.
        /// </summary>
        internal static string TypeName(ArchiEltType type)
        {
            switch (type)
            {
                case ArchiEltType.ServingRelation: return "Serving";
                case ArchiEltType.TriggeringRelation: return "Triggering";
                case ArchiEltType.FlowRelation: return "Flow";
                case ArchiEltType.RepEPEindependent: return "ApplicationComponent";
                default: return type.ToString();
            }
        }

        /// <summary>
        /// Entities that are not SoaEntity, or that have no outline origin, stand for themselves.
        /// </summary>
        private static Entity root(Entity e) { return (e as SoaEntity)?.OutlineOrigin ?? e; }

        private void run()
        {
            // dom is null only for a design-time export without a domain; Build does not call run
            // for a runtime export with no domain.
            ServiceDomainEntity dom = m_def.GetServiceDomain();
            bool infra = m_def.Runtime && m_def.InfraIncluded;

            // Applications: outline ones (those deployed in the domain when one is named) or the
            // deployments in the domain.
            IEnumerable<ApplEntity> apps = m_def.Runtime ? dom.DeployedApplications
                : dom == null ? SoaBrowser.AllApplications : dom.DeployedApplications.Select(a => root(a) as ApplEntity).Where(a => a != null).Distinct();
            // Infrastructure applications are dropped unless this is a runtime export that
            // includes infrastructure.
            foreach (ApplEntity app in apps.Where(a => infra || !a.Infrastructure))
                element<ArchiApplication>(app, app, EntityType.ApplicationComponent, ArchiEltType.ApplicationComponent, app.Name);
            // Snapshot of the application elements only, taken before business units, composites
            // and the rest are added to the same list.
            List<ArchiElement> appElts = m_model.Elements.ToList();

            if (m_def.ApplRep.OwnershipIncluded)
            {
                foreach (ArchiElement ae in appElts)
                {
                    // root is needed because at runtime the element's entity is a deployment,
                    // while the business unit belongs to the outline application.
                    BusinessUnitEntity bu = (root(ae.Entity) as ApplEntity)?.BusinessUnit;
                    if (bu == null) continue;
                    relation("Association", element<ArchiComposite>(bu, bu, EntityType.BUSINESS_UNIT, ArchiEltType.BusinessActor, bu.Name), ae);
                }
            }
            // A composite gets an element only when at least one member application has one, since
            // element is called inside the member loop.
            foreach (CompositeApplEntity comp in SoaBrowser.AllComposites.Where(c => !c.IsRedundant))
            {
                HashSet<Entity> members = new HashSet<Entity>(comp.Applications);
                foreach (ArchiElement ae in appElts.Where(a => members.Contains(root(a.Entity))))
                    relation("Aggregation", element<ArchiComposite>(comp, comp, EntityType.CompositeApplicationComponent, ArchiEltType.ApplicationCollaboration, comp.Name), ae);
            }

            // Services follow the same three cases as applications: runtime deployments in the
            // domain, all outline services, or the outline roots of the domain's deployments.
            IEnumerable<ServiceEntity> services = m_def.Runtime ? SoaBrowser.AllDeployedServices.Where(s => s.ServiceDomain == dom)
                : dom == null ? SoaBrowser.AllServices
                : SoaBrowser.AllDeployedServices.Where(s => s.ServiceDomain == dom).Select(s => root(s) as ServiceEntity).Where(s => s != null).Distinct();
            foreach (ServiceEntity service in services.Where(s => infra || !s.Infrastructure))
                api(service);

            IEnumerable<ConnectorEntity> connectors = m_def.Runtime ? SoaBrowser.AllDeployedConnectors.Where(c => c.ServiceDomain == dom) : SoaBrowser.AllConnectors;
            foreach (ConnectorEntity conn in connectors)
                connector(conn);

            // Hosts come from each application element's own entity, which at runtime is the
            // deployment.
            if (infra)
            {
                foreach (ArchiElement ae in appElts)
                {
                    HostEntity host = (ae.Entity as ApplEntity).Host;
                    if (host != null)
                        relation("Serving", element<ArchiOtherElement>(host, host, EntityType.Host, ArchiEltType.Node, host.Name), ae);
                }
            }
        }

        private void api(ServiceEntity service)
        {
            ArchiRepAPI rep = m_def.ApiRep;
            // If the providing application has no element, for example because it is
            // infrastructure, the whole API is skipped.
            ArchiElement provider = find(m_def.Runtime ? service.Parent ?? service.Application : service.Application);
            if (provider == null) return;
            ArchiElement apiElt = element<ArchiOtherElement>(service, service, EntityType.Api, rep.RepTypeApi, m_def.Runtime ? service.NameAndVersion : service.Name);
            // An application service is realized by its provider; any other API representation is
            // composed into it.
            relation(rep.RepTypeApi == ArchiEltType.ApplicationService ? "Realization" : "Composition", provider, apiElt);

            List<ArchiElement> consumers = new List<ArchiElement>();
            if (m_def.Runtime)
            {
                foreach (EndpointEntity ep in service.Endpoints)
                {
                    // Consumers without an element are dropped, and duplicate consumers of one
                    // endpoint collapse to one.
                    List<ArchiElement> epConsumers = ep.ConsumedBy.Select(l => find(l.Consumer)).Where(c => c != null).Distinct().ToList();
                    consumers.AddRange(epConsumers);
                    if (rep.EndpointsIncluded) endpoint(ep, apiElt, epConsumers);
                }
            }
            else
            {
                consumers.AddRange(service.ConsumedByApplications.Select(a => find(a)).Where(c => c != null));
            }
            // Distinct again because a consumer of several endpoints appears once per endpoint;
            // each consumer gets the API relation and the add-on provider-to-consumer relation.
            foreach (ArchiElement consumer in consumers.Distinct())
            {
                consumerRelation(rep.ApiConsumingRel, apiElt, consumer);
                consumerRelation(rep.AddonRelationA2A, provider, consumer);
            }
        }

        private void endpoint(EndpointEntity ep, ArchiElement apiElt, List<ArchiElement> consumers)
        {
            ArchiRepAPI rep = m_def.ApiRep;
            // Endpoints of one service share its name, so the label adds where it is exposed.
            string path = string.IsNullOrEmpty(ep.ResolutionPath) ? "" : "/" + ep.ResolutionPath.TrimStart('/');
            string label = ep.Intermediary == null ? ep.Name : ep.Name + " [" + ep.Intermediary.Name + path + "]";
            ArchiElement epElt = element<ArchiOtherElement>(ep, ep, EntityType.Endpoint, rep.RepTypeEndpoint, label);
            relation("Association", apiElt, epElt);
            // Endpoints drawn as independent components are always triggered by their consumers;
            // otherwise the definition's endpoint relation applies.
            ArchiEltType epRel = rep.RepTypeEndpoint == ArchiEltType.RepEPEindependent ? ArchiEltType.TriggeringRelation : rep.EndpointConsumingRel;
            foreach (ArchiElement consumer in consumers)
                consumerRelation(epRel, epElt, consumer);

            if (m_def.IntermediariesIncluded && !ep.IsDirectEndpoint && ep.Intermediary != null)
            {
                string name = ep.Intermediary.Name;
                ArchiElement im = element<ArchiOtherElement>("intermediary|" + name, ep.Intermediary, EntityType.Intermediary,
                    m_def.IntermediaryRepresentation == ArchiEltType.RepEPserver ? ArchiEltType.SystemSoftware : ArchiEltType.Node, name);
                relation(rep.RepTypeEndpoint == ArchiEltType.TechnologyInterface ? "Composition" : "Association", im, epElt);
            }
        }

        /// <summary>Serving goes from the serving element to the consumer, triggering from the consumer.</summary>
        private void consumerRelation(ArchiEltType type, ArchiElement server, ArchiElement consumer)
        {
            // A relation code of None exports nothing, and an element is never related to itself,
            // such as a provider consuming its own API.
            if (type == ArchiEltType.None || server == consumer) return;
            // Triggering runs from consumer to server, so source and target are swapped.
            if (type == ArchiEltType.TriggeringRelation) relation("Triggering", consumer, server);
            else relation(TypeName(type), server, consumer);
        }

        private void connector(ConnectorEntity conn)
        {
            // A connector type without an entry in the definition uses a default representation
            // built from its type.
            ArchiRepConnector rep = m_def.ConnRepList.Find(r => r.ConnectorType == conn.Type) ?? new ArchiRepConnector(conn.Type);
            List<Tuple<ApplEntity, string>> roles = new List<Tuple<ApplEntity, string>>();
            roles.AddRange(conn.SourceApps.Select(a => Tuple.Create(a, "Write")));
            roles.AddRange(conn.SinkApps.Select(a => Tuple.Create(a, "Read")));
            roles.AddRange(conn.SourceAndSinkApps.Select(a => Tuple.Create(a, "ReadWrite")));
            roles.AddRange(conn.ConnectedApps.Select(a => Tuple.Create(a, "Access")));
            // Roles of applications with no element are removed; with none left, the connector
            // gets no element at all.
            roles = roles.Where(r => find(r.Item1) != null).ToList();
            if (roles.Count == 0) return;

            ArchiEltType type = rep.IsNetwork ? ArchiEltType.CommunicationNetwork : rep.RepresentationType;
            ArchiElement connElt = element<ArchiOtherElement>(conn, conn, EntityType.Connector, type, conn.Name);
            foreach (var role in roles)
            {
                ArchiElement app = find(role.Item1);
                // A data object records the role as its access type; system software serves the
                // application; other types are plain associations.
                if (type == ArchiEltType.DataObject) relation("Access", app, connElt, role.Item2);
                else if (type == ArchiEltType.SystemSoftware) relation("Serving", connElt, app);
                else relation("Association", app, connElt);
            }
            if (rep.AddonRelationA2A == ArchiEltType.None) return;
            // Writers feed readers, and ReadWrite applications act as both; for Write A, Read B
            // and ReadWrite C this yields A to B, A to C and C to B.
            foreach (var src in roles.Where(r => r.Item2 == "Write" || r.Item2 == "ReadWrite"))
                foreach (var sink in roles.Where(r => r.Item2 == "Read" || r.Item2 == "ReadWrite"))
                    if (find(src.Item1) != find(sink.Item1))
                        relation(TypeName(rep.AddonRelationA2A), find(src.Item1), find(sink.Item1));
        }

        private ArchiElement element<T>(object key, Entity entity, EntityType bucket, ArchiEltType type, string name) where T : ArchiElement, new()
        {
            // An existing element is returned unchanged, whatever type or name this call passes.
            if (m_map.TryGetValue(key, out ArchiElement e)) return e;
            string uuid = string.IsNullOrEmpty(entity?.Uuid) ? null : entity.Uuid;
            e = new T { Entity = entity, Bucket = bucket, ArchiType = TypeName(type), Name = name ?? "", Documentation = entity?.Description ?? "" };
            string id = "id-" + (uuid ?? Hash(bucket + "|" + key));
            // On a clash, for example two entities with the same Uuid, the identifier is rehashed
            // with a counter starting at 2 until it is unused.
            for (int n = 2; !m_ids.Add(id); n++) id = "id-" + Hash(bucket + "|" + key + "|" + n);
            e.Identifier = id;
            // The Uuid is stored as a property so a later import can match the element to its
            // entity.
            if (uuid != null) e.Properties[ArchiReconciler.UuidProperty] = uuid;
            m_map[key] = e;
            m_model.Elements.Add(e);
            return e;
        }

        /// <summary>The element of an entity or of the nearest entity it originated from.</summary>
        private ArchiElement find(Entity e)
        {
            // Walks up the Origin chain and returns the first entity that has an element.
            for (; e != null; e = e.Origin)
                if (m_map.TryGetValue(e, out ArchiElement found)) return found;
            return null;
        }

        private void relation(string type, ArchiElement source, ArchiElement target, string accessType = null)
        {
            // The relation identifier is hashed from this key, so it is stable across exports.
            string key = type + "|" + source.Identifier + "|" + target.Identifier;
            if (!m_relKeys.Add(key)) return;
            m_model.Relations.Add(new ArchiRelation { Identifier = "id-" + Hash(key), ArchiType = type, Source = source, Target = target, AccessType = accessType });
        }
    }
}

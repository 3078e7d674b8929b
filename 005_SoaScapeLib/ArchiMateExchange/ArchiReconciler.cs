/*
 * Builds the ArchiMate model of the loaded SoaScape database, reads ArchiMate Model Exchange files
 * in 2.1 or 3.x form, merges a file with the SoaScape model, and writes the result as an exchange
 * file or as three Archi CSV files. All state is static. LoadXml fills s_file; merge (through
 * ProcessModelFromXml) or buildClean fills s_soascape, s_merged and the Matched, Unmatched, New
 * and Invalidated buckets; the exports read this state through exportModel. Types are held by
 * their 3.x names, translated from 2.1 by toV3 on reading and back by typeName on writing. A merge
 * rewrites the file's elements in place, so ensureLoaded rereads the file before any later merge.
 */
using System.Text;
using System.Xml.Linq;
using SoaScapeLib;
using static ArchiMateExchange.ArchiRepresentation;

namespace ArchiMateExchange
{
    /// <summary>
    /// The ArchiMate exchange engine: builds the ArchiMate model of the loaded SoaScape database,
    /// reads ArchiMate Model Exchange files (2.1 and 3.x), merges them with SoaScape, and writes
    /// exchange files and Archi CSV files.
    /// </summary>
    public static class ArchiReconciler
    {
        /// <summary>
        /// Property name under which an element's SoaScape UUID is kept; SoaScapeUuid reads it,
        /// merge matches and invalidates by it, and exports with m_noExport set leave it out.
        /// </summary>
        internal const string UuidProperty = "SoaScape UUID";
        /// <summary>
        /// Model property carrying the definition as JSON: SaveXML writes it unless m_noExport is
        /// set, LoadXml reads it back into ImportChoices, and merge drops it from the merged
        /// model's own properties.
        /// </summary>
        internal const string DefinitionProperty = "SoaScape Exchange Definition";
        /// <summary>
        /// The root namespace decides the version: this one marks a 3.x file and c_ns2 a 2.1 file;
        /// LoadXml rejects any other.
        /// </summary>
        private static readonly XNamespace c_ns3 = "http://www.opengroup.org/xsd/archimate/3.0/";
        private static readonly XNamespace c_ns2 = "http://www.opengroup.org/xsd/archimate";
        private static readonly XNamespace c_xsi = "http://www.w3.org/2001/XMLSchema-instance";

        // 3.x names whose 2.1 names differ.
        private static readonly Dictionary<string, string> c_names21 = new Dictionary<string, string> {
            ["CommunicationNetwork"] = "Network", ["Path"] = "CommunicationPath", ["TechnologyInterface"] = "InfrastructureInterface",
            ["TechnologyService"] = "InfrastructureService", ["TechnologyFunction"] = "InfrastructureFunction",
            ["Composition"] = "CompositionRelationship", ["Aggregation"] = "AggregationRelationship", ["Assignment"] = "AssignmentRelationship",
            ["Realization"] = "RealisationRelationship", ["Serving"] = "UsedByRelationship", ["Access"] = "AccessRelationship",
            ["Influence"] = "InfluenceRelationship", ["Triggering"] = "TriggeringRelationship", ["Flow"] = "FlowRelationship",
            ["Specialization"] = "SpecialisationRelationship", ["Association"] = "AssociationRelationship" };
        // Types with the same name in both versions.
        private static readonly HashSet<string> c_namesBoth = new HashSet<string> {
            "BusinessActor", "BusinessRole", "BusinessCollaboration", "BusinessInterface", "BusinessProcess", "BusinessFunction",
            "BusinessInteraction", "BusinessEvent", "BusinessService", "BusinessObject", "Contract", "Representation", "Product",
            "ApplicationComponent", "ApplicationCollaboration", "ApplicationInterface", "ApplicationFunction", "ApplicationInteraction",
            "ApplicationService", "DataObject", "Node", "Device", "SystemSoftware", "Artifact", "Location", "Stakeholder", "Driver",
            "Assessment", "Goal", "Principle", "Requirement", "Constraint", "WorkPackage", "Deliverable", "Plateau", "Gap", "Meaning", "Value" };

        /// <summary>
        /// Definition of the last merge, or of the last clean build made by exportModel (a default
        /// one at first); the UUID-matching ProcessModelFromXml copies it when the file embeds no
        /// definition.
        /// </summary>
        private static ArchiRepDef s_def = new ArchiRepDef();
        /// <summary>
        /// Optional export subset set by SetSubset; exportModel applies it unless its Selection is
        /// NoSubset, and BuildCleanArchiFromSoaScape clears it.
        /// </summary>
        private static ArchiSubsetDef s_subset;
        /// <summary>
        /// Version of the last loaded file, clean build or successful XML save; VER3 reports it.
        /// </summary>
        private static VERSION s_version = VERSION.Archi5_10;
        /// <summary>
        /// s_soascape is the model last built from SoaScape, s_file the model read from the file
        /// (merge alters its elements), and s_merged the merged model, which is null until a merge
        /// succeeds and again after any load or clean build.
        /// </summary>
        private static ArchiModelContent s_soascape, s_file, s_merged;
        private static string s_fileName;
        // The definition and matching of the last merge, repeated when an export asks for another definition.
        private static ArchiRepDef s_mergeDef;
        /// <summary>
        /// Matching mode of the last merge; exportModel reuses it when it merges again under
        /// another definition.
        /// </summary>
        private static bool s_mergeByUuid;
        /// <summary>
        /// File elements kept in the merged model, matched or unmatched but not invalidated;
        /// applySubset keeps all of them when the subset selects Merged.
        /// </summary>
        private static HashSet<ArchiElement> s_fromFile = new HashSet<ArchiElement>();

        /// <summary>
        /// Message of the last failure. A readable file with an unreadable embedded definition also
        /// sets it, even though that load succeeds.
        /// </summary>
        public static string LastError { get; private set; } = "";
        /// <summary>The definition embedded in the imported file (or the surrogate used instead), else null.</summary>
        public static ArchiRepDef ImportChoices { get; private set; }
        /// <summary>True when the imported (or last built) model is ArchiMate 3.x.</summary>
        public static bool VER3 { get { return s_version == VERSION.Archi5_10; } }

        /// <summary>
        /// Elements are sorted by EntityType. Application and composite application components go
        /// to the *Component dictionaries, which always hold exactly these two keys. Every other
        /// bucket goes to the plain dictionaries, keyed as buckets appear.
        /// </summary>
        public static Dictionary<EntityType, List<ArchiElement>> MatchedComponentElements { get; private set; } = componentBuckets();
        public static Dictionary<EntityType, List<ArchiElement>> MatchedElements { get; private set; } = new Dictionary<EntityType, List<ArchiElement>>();
        public static Dictionary<EntityType, List<ArchiElement>> UnmatchedComponentElements { get; private set; } = componentBuckets();
        public static Dictionary<EntityType, List<ArchiElement>> UnmatchedElements { get; private set; } = new Dictionary<EntityType, List<ArchiElement>>();
        public static Dictionary<EntityType, List<ArchiElement>> NewComponentElements { get; private set; } = componentBuckets();
        public static Dictionary<EntityType, List<ArchiElement>> NewElements { get; private set; } = new Dictionary<EntityType, List<ArchiElement>>();
        public static Dictionary<EntityType, List<ArchiElement>> InvalidatedComponentElements { get; private set; } = componentBuckets();
        public static Dictionary<EntityType, List<ArchiElement>> InvalidatedElements { get; private set; } = new Dictionary<EntityType, List<ArchiElement>>();
        /// <summary>
        /// Relation lists of the last merge; a clean build puts every relation in NewRelations.
        /// </summary>
        public static List<ArchiRelation> MatchedRelations { get; private set; } = new List<ArchiRelation>();
        public static List<ArchiRelation> NewRelations { get; private set; } = new List<ArchiRelation>();
        public static List<ArchiRelation> InvalidatedRelations { get; private set; } = new List<ArchiRelation>();
        /// <summary>The property definitions of the merged model, by name.</summary>
        public static Dictionary<string, ArchiProperty> MergedProperties { get; private set; } = new Dictionary<string, ArchiProperty>();

        /// <summary>
        /// Each tally adds both dictionaries of a category: for example, 3 matched applications, 1
        /// composite and 4 endpoints give 8.
        /// </summary>
        public static int TallyMatchedElements() { return tally(MatchedComponentElements, MatchedElements); }
        public static int TallyUnmatchedElements() { return tally(UnmatchedComponentElements, UnmatchedElements); }
        public static int TallyNewElements() { return tally(NewComponentElements, NewElements); }
        public static int TallyInvalidatedElements() { return tally(InvalidatedComponentElements, InvalidatedElements); }

        private static int tally(Dictionary<EntityType, List<ArchiElement>> components, Dictionary<EntityType, List<ArchiElement>> others)
        {
            return components.Values.Sum(l => l.Count) + others.Values.Sum(l => l.Count);
        }

        /// <summary>
        /// Fresh component dictionaries with both component keys present; addTo relies on these
        /// keys to tell component buckets from the others.
        /// </summary>
        private static Dictionary<EntityType, List<ArchiElement>> componentBuckets()
        {
            return new Dictionary<EntityType, List<ArchiElement>> {
                [EntityType.ApplicationComponent] = new List<ArchiElement>(),
                [EntityType.CompositeApplicationComponent] = new List<ArchiElement>() };
        }

        /// <summary>
        /// Replaces every bucket rather than emptying it, so lists handed out earlier keep their
        /// contents.
        /// </summary>
        private static void clearBuckets()
        {
            MatchedComponentElements = componentBuckets(); MatchedElements = new Dictionary<EntityType, List<ArchiElement>>();
            UnmatchedComponentElements = componentBuckets(); UnmatchedElements = new Dictionary<EntityType, List<ArchiElement>>();
            NewComponentElements = componentBuckets(); NewElements = new Dictionary<EntityType, List<ArchiElement>>();
            InvalidatedComponentElements = componentBuckets(); InvalidatedElements = new Dictionary<EntityType, List<ArchiElement>>();
            MatchedRelations = new List<ArchiRelation>(); NewRelations = new List<ArchiRelation>(); InvalidatedRelations = new List<ArchiRelation>();
        }

        /// <summary>
        /// Files e under its Bucket: into components when that dictionary already has the key (the
        /// two component types), else into others, creating the list on first use.
        /// </summary>
        private static void addTo(Dictionary<EntityType, List<ArchiElement>> components, Dictionary<EntityType, List<ArchiElement>> others, ArchiElement e)
        {
            Dictionary<EntityType, List<ArchiElement>> dict = components.ContainsKey(e.Bucket) ? components : others;
            if (!dict.TryGetValue(e.Bucket, out List<ArchiElement> list)) dict[e.Bucket] = list = new List<ArchiElement>();
            list.Add(e);
        }

        //================================================================= build, subset, verify

        /// <summary>Discards any imported model and subset, and builds the model from SoaScape alone under def (the window's).</summary>
        public static void BuildCleanArchiFromSoaScape(VERSION v, ArchiRepDef def)
        {
            // Discarding s_file and s_merged makes the next export build from SoaScape alone and
            // the next ProcessModelFromXml reread the file.
            s_version = v;
            s_file = null; s_fileName = null; s_merged = null; s_subset = null;
            ImportChoices = null;
            LastError = "";
            buildClean(def);
        }

        /// <summary>Builds from SoaScape; every element and relation is new.</summary>
        private static void buildClean(ArchiRepDef def)
        {
            s_soascape = ArchiBuilder.Build(def);
            // With no file, no element counts as coming from the file, so a subset selecting
            // Merged adds nothing beyond its anchors.
            s_fromFile = new HashSet<ArchiElement>();
            clearBuckets();
            foreach (ArchiElement e in s_soascape.Elements) addTo(NewComponentElements, NewElements, e);
            NewRelations.AddRange(s_soascape.Relations);
            // With no file, every property definition is marked as defined in SoaScape only.
            mergeProperties(null, s_soascape);
        }

        public static void SetSubset(ArchiSubsetDef subset) { s_subset = subset; }

        /// <summary>An imported model may be written in the other version when all its types exist there.</summary>
        public static bool MayChangeExportVersion()
        {
            // With no imported file, the check passes.
            if (s_file == null) return true;
            // Types are held by their 3.x names, so a type passes when it is named alike in both
            // versions or has a 2.1 name; any file type in neither list, for example Grouping,
            // blocks the change.
            return s_file.Elements.Cast<ArchiConcept>().Concat(s_file.Relations)
                .All(c => c_namesBoth.Contains(c.ArchiType) || c_names21.ContainsKey(c.ArchiType));
        }

        /// <summary>
        /// Checks a definition before export: false (or ok false) blocks the export with the
        /// reason in message; a message with ok true holds warnings.
        /// </summary>
        public static bool VerifyExportChoices(ArchiRepDef def, out string message, out bool ok, VERSION v)
        {
            // The two definition errors below return true with ok false, while the missing
            // database returns false, so callers must test both results.
            ok = false;
            if (!SoaBrowser.IsLoaded()) { message = "No SoaScape database is loaded."; return false; }
            if (!string.IsNullOrWhiteSpace(def.ServiceDomain) && def.GetServiceDomain() == null)
            { message = "Unknown service domain: '" + def.ServiceDomain + "'."; return true; }
            if (def.Runtime && def.GetServiceDomain() == null)
            { message = "A RUNTIME export needs a service domain."; return true; }

            // From here the definition is accepted and only warnings are gathered; an empty
            // message means there are none.
            ok = true;
            List<string> warnings = new List<string>();
            if (def.Runtime && def.IntermediariesIncluded && !def.ApiRep.EndpointsIncluded && !def.m_applicationsOnly)
                warnings.Add("Intermediaries are exported only together with endpoints.");
            if (!(def.Runtime && def.ApiRep.EndpointsIncluded) && def.ApiRep.ApiConsumingRel == ArchiEltType.None && !def.m_applicationsOnly)
                warnings.Add("APIs will not be related to their consumers.");
            // A subset that selects no applications gets a warning, unless it also keeps the
            // merged file elements, which give it content of its own.
            if (s_subset != null && s_subset.Selection != ExportSubset.NoSubset && s_subset.Applications.Count == 0 && (s_subset.Selection & ExportSubset.Merged) == 0)
                warnings.Add("The subset selects no applications.");
            message = string.Join("\r\n", warnings);
            return true;
        }

        //================================================================= import and merge

        /// <summary>Reads an ArchiMate Model Exchange file (2.1 or 3.x), with its embedded definition if any.</summary>
        public static bool LoadXml(string fileName)
        {
            // The file, merge and imported definition are reset before reading, so a failed load
            // leaves no earlier file behind.
            s_file = null; s_fileName = null; s_merged = null;
            ImportChoices = null;
            LastError = "";
            try
            {
                // Line info is kept so that attr can report the line of an element lacking a
                // required attribute.
                XElement root = XDocument.Load(fileName, LoadOptions.SetLineInfo).Root;
                XNamespace ns = root.Name.Namespace;
                if (root.Name.LocalName != "model" || (ns != c_ns3 && ns != c_ns2))
                    return fail("Not an ArchiMate Model Exchange file: the root must be 'model' in namespace " + c_ns3 + " or " + c_ns2);
                bool v3 = ns == c_ns3;

                // Property definitions map identifier to name; 3.x gives the name as a child
                // element and 2.1 as an attribute. A repeated identifier makes ToDictionary throw,
                // and the catch reports this as LastError.
                Dictionary<string, string> propNames = v3
                    ? root.Elements(ns + "propertyDefinitions").Elements(ns + "propertyDefinition").ToDictionary(p => attr(p, "identifier"), p => text(p, ns + "name"))
                    : root.Elements(ns + "propertydefs").Elements(ns + "propertydef").ToDictionary(p => attr(p, "identifier"), p => attr(p, "name"));
                // Names of elements and relationships sit in 'name' in 3.x and in 'label' in 2.1.
                XName nameTag = ns + (v3 ? "name" : "label");

                ArchiModelContent m = new ArchiModelContent { Identifier = attr(root, "identifier"), Name = text(root, ns + "name"), Documentation = text(root, ns + "documentation") };
                readProperties(root, ns, v3, propNames, m.Properties);

                Dictionary<string, ArchiElement> elements = new Dictionary<string, ArchiElement>();
                foreach (XElement x in root.Elements(ns + "elements").Elements(ns + "element"))
                {
                    // 2.1 type names become 3.x names before the class is chosen; for example,
                    // InfrastructureService becomes TechnologyService.
                    string type = toV3(attr(x, c_xsi + "type"), v3);
                    // ApplicationComponent gives an application, BusinessActor and
                    // ApplicationCollaboration give a composite, and any other type gives an
                    // ArchiOtherElement; merge derives an unmatched element's bucket from this
                    // class.
                    ArchiElement e = type == "ApplicationComponent" ? new ArchiApplication()
                        : type == "BusinessActor" || type == "ApplicationCollaboration" ? new ArchiComposite() : (ArchiElement)new ArchiOtherElement();
                    e.Identifier = attr(x, "identifier"); e.ArchiType = type;
                    e.Name = text(x, nameTag); e.Documentation = text(x, ns + "documentation");
                    readProperties(x, ns, v3, propNames, e.Properties);
                    // A repeated identifier stops the load, since relationships are resolved
                    // through this dictionary.
                    if (elements.ContainsKey(e.Identifier)) return fail("Duplicate identifier " + e.Identifier);
                    elements[e.Identifier] = e;
                    m.Elements.Add(e);
                }
                List<XElement> rels = root.Elements(ns + "relationships").Elements(ns + "relationship").ToList();
                // All relationship identifiers are gathered first, so a relationship pointing at
                // another relationship is recognised wherever it appears in the file.
                HashSet<string> relIds = new HashSet<string>(rels.Select(r => (string)r.Attribute("identifier")));
                foreach (XElement x in rels)
                {
                    string src = attr(x, "source"), tgt = attr(x, "target");
                    // Relationships attached to relationships are not taken over.
                    if (relIds.Contains(src) || relIds.Contains(tgt)) continue;
                    // Every remaining end must be an element read above; a single unknown end
                    // fails the whole load.
                    if (!elements.ContainsKey(src) || !elements.ContainsKey(tgt))
                        return fail("Relationship " + attr(x, "identifier") + " refers to an unknown element");
                    ArchiRelation r = new ArchiRelation {
                        Identifier = attr(x, "identifier"), ArchiType = toV3(attr(x, c_xsi + "type"), v3), Source = elements[src], Target = elements[tgt],
                        Name = text(x, nameTag), Documentation = text(x, ns + "documentation"), AccessType = (string)x.Attribute("accessType") };
                    // A 3.x Access relationship without accessType is given Write; a 2.1 one keeps
                    // null, and SaveXML writes accessType only in 3.x.
                    if (r.ArchiType == "Access" && r.AccessType == null && v3) r.AccessType = "Write";
                    readProperties(x, ns, v3, propNames, r.Properties);
                    m.Relations.Add(r);
                }

                // The embedded definition becomes ImportChoices. An unreadable one leaves it null
                // and puts a message in LastError, but the load still succeeds.
                if (m.Properties.TryGetValue(DefinitionProperty, out string json))
                {
                    ImportChoices = ArchiRepDef.FromJSON(json);
                    if (ImportChoices == null) LastError = "The SoaScape exchange definition in the file is unreadable and is ignored";
                }
                s_file = m; s_fileName = fileName;
                // The version follows the file, so VER3 now reports the file's version.
                s_version = v3 ? VERSION.Archi5_10 : VERSION.ArchiOlder;
                return true;
            }
            catch (Exception ex) { return fail(ex.Message); }
        }

        /// <summary>
        /// Failing drops any partly read file, so the next ensureLoaded reads it again.
        /// </summary>
        private static bool fail(string error) { LastError = error; s_file = null; s_fileName = null; return false; }

        private static string attr(XElement x, XName name)
        {
            string value = (string)x.Attribute(name);
            // A missing required attribute becomes a format error naming the element and its line;
            // LoadXml catches it and reports it through fail.
            if (value == null) throw new FormatException("'" + x.Name.LocalName + "' without " + name.LocalName + " (line " + ((System.Xml.IXmlLineInfo)x).LineNumber + ")");
            return value;
        }

        /// <summary>
        /// A missing child gives an empty string, never null, and text is trimmed; Name and
        /// Documentation rely on both.
        /// </summary>
        private static string text(XElement x, XName name) { return ((string)x.Element(name) ?? "").Trim(); }

        private static string toV3(string type, bool v3)
        {
            if (v3) return type;
            // Reverse lookup in c_names21 maps a 2.1 name back to its 3.x key, for example
            // RealisationRelationship to Realization; names not listed are the same in both
            // versions and pass unchanged.
            string name3 = c_names21.FirstOrDefault(kv => kv.Value == type).Key;
            return name3 ?? type;
        }

        private static void readProperties(XElement owner, XNamespace ns, bool v3, Dictionary<string, string> propNames, Dictionary<string, string> into)
        {
            foreach (XElement p in owner.Elements(ns + "properties").Elements(ns + "property"))
            {
                // Values refer to a definition by identifier and are stored under the definition's
                // name, so a later value with the same name on one owner overwrites an earlier
                // one.
                string reference = attr(p, v3 ? "propertyDefinitionRef" : "identifierref");
                // A reference to an undeclared definition throws, which fails the whole load.
                if (!propNames.TryGetValue(reference, out string name)) throw new FormatException("Unknown property definition " + reference);
                into[name] = text(p, ns + "value");
            }
        }

        /// <summary>Merges the file with SoaScape under a definition that stands in for the file's one (matching by name).</summary>
        public static bool ProcessModelFromXml(string fileName, ArchiRepDef surrogate)
        {
            // Rereads the file unless it is already loaded, unmerged and the same file.
            if (!ensureLoaded(fileName)) return false;
            // The surrogate replaces whatever the file embeds, and the merge runs on a copy of it,
            // matching by name.
            ImportChoices = surrogate;
            return merge(surrogate.Spawn(), false);
        }

        /// <summary>Merges the file with SoaScape under the file's definition, with the business unit choice given.</summary>
        public static bool ProcessModelFromXml(string fileName, bool matchByUuid, bool businessUnitOwnership)
        {
            if (!ensureLoaded(fileName)) return false;
            // The file's definition, or else the last one used, is copied, so setting ownership
            // changes neither ImportChoices nor s_def.
            ArchiRepDef def = (ImportChoices ?? s_def).Spawn();
            def.ApplRep.OwnershipIncluded = businessUnitOwnership;
            return merge(def, matchByUuid);
        }

        /// <summary>A merge changes the file's elements, so a merged file is read again.</summary>
        private static bool ensureLoaded(string fileName)
        {
            // A merged s_file has had its elements renamed and re-tagged, so any merged state
            // forces a reread, as does a different file name.
            return (s_file != null && s_fileName == fileName && s_merged == null) || LoadXml(fileName);
        }

        /// <summary>
        /// Matches the file's elements with the SoaScape model (by UUID, or by type and name) and
        /// its relationships by type and ends. Unmatched file elements that carry a SoaScape UUID
        /// are discarded (invalidated), other unmatched ones are kept; unmatched relationships are
        /// discarded when an end is discarded or both ends are SoaScape elements.
        /// </summary>
        private static bool merge(ArchiRepDef def, bool matchByUuid)
        {
            try
            {
                // The definition is kept in s_def and a copy in s_mergeDef, so that exportModel
                // can tell whether a later export asks for another definition.
                s_def = def;
                s_mergeDef = def.Spawn(); s_mergeByUuid = matchByUuid;
                ArchiModelContent soa = ArchiBuilder.Build(def);
                clearBuckets();
                ArchiModelContent merged = new ArchiModelContent { Identifier = s_file.Identifier, Name = s_file.Name, Documentation = s_file.Documentation };
                // The model's own properties come from the file without its embedded definition,
                // which an export writes afresh.
                foreach (var kv in s_file.Properties.Where(p => p.Key != DefinitionProperty)) merged.Properties[kv.Key] = kv.Value;

                Dictionary<string, ArchiElement> byUuid = new Dictionary<string, ArchiElement>();
                // UUID keys include the type, since one entity may yield elements of several
                // types; when keys repeat, the first element wins.
                foreach (ArchiElement s in soa.Elements.Where(s => s.SoaScapeUuid != null))
                    if (!byUuid.ContainsKey(s.ArchiType + "|" + s.SoaScapeUuid)) byUuid[s.ArchiType + "|" + s.SoaScapeUuid] = s;
                // Names compare by type plus trimmed, lower-cased name; for example, ' Billing '
                // of type ApplicationComponent gives ApplicationComponent|billing.
                ILookup<string, ArchiElement> byName = soa.Elements.ToLookup(nameKey);
                // toMerged maps each SoaScape element to the element standing for it in the merged
                // model, and so also marks SoaScape elements already taken.
                Dictionary<ArchiElement, ArchiElement> toMerged = new Dictionary<ArchiElement, ArchiElement>();
                HashSet<ArchiElement> invalid = new HashSet<ArchiElement>();
                // Reset so that it holds only this merge's kept file elements.
                s_fromFile = new HashSet<ArchiElement>();

                foreach (ArchiElement f in s_file.Elements)
                {
                    ArchiElement s;
                    // When matchByUuid is set, a file element with a UUID is matched by UUID only,
                    // never by name; otherwise the first same-named SoaScape element not yet taken
                    // is used.
                    if (matchByUuid && f.SoaScapeUuid != null) byUuid.TryGetValue(f.ArchiType + "|" + f.SoaScapeUuid, out s);
                    else s = byName[nameKey(f)].FirstOrDefault(c => !toMerged.ContainsKey(c));
                    // A UUID match already claimed by an earlier file element counts as no match,
                    // so each SoaScape element merges with at most one file element.
                    if (s != null && toMerged.ContainsKey(s)) s = null;

                    if (s != null)
                    {
                        // The file element stands in for the SoaScape one. It keeps its own
                        // identifier and type but takes the entity, bucket and name, takes the
                        // documentation only when it has none, and SoaScape property values
                        // overwrite its own.
                        toMerged[s] = f;
                        f.Entity = s.Entity; f.Bucket = s.Bucket; f.Name = s.Name;
                        if (f.Documentation.Length == 0) f.Documentation = s.Documentation;
                        foreach (var kv in s.Properties) f.Properties[kv.Key] = kv.Value;
                        addTo(MatchedComponentElements, MatchedElements, f);
                    }
                    else
                    {
                        // Unmatched elements get a bucket from their class, so they can be listed
                        // and filtered like SoaScape ones.
                        f.Entity = null;
                        f.Bucket = f is ArchiApplication ? EntityType.ApplicationComponent : f is ArchiComposite ? EntityType.CompositeApplicationComponent : EntityType.Other;
                        addTo(UnmatchedComponentElements, UnmatchedElements, f);
                        // An unmatched element carrying a SoaScape UUID no longer matches the
                        // SoaScape content it came from; it is listed as both unmatched and
                        // invalidated and is left out of the merged model.
                        if (f.SoaScapeUuid != null) { invalid.Add(f); addTo(InvalidatedComponentElements, InvalidatedElements, f); continue; }
                    }
                    merged.Elements.Add(f);
                    s_fromFile.Add(f);
                }
                // Identifiers of the file elements that stay; new SoaScape elements must avoid
                // them.
                HashSet<string> fileIds = new HashSet<string>(merged.Elements.Select(f => f.Identifier));
                foreach (ArchiElement s in soa.Elements.Where(s => !toMerged.ContainsKey(s)))
                {
                    // SoaScape elements without a file counterpart map to themselves, so every
                    // relation end can be redirected through toMerged.
                    toMerged[s] = s;
                    // A new element does not take the identifier of a file element that stays, as held or as exportId writes it without SoaScape data.
                    if (fileIds.Contains(s.Identifier) || fileIds.Contains("id-" + ArchiBuilder.Hash(s.Identifier))) s.Identifier = "id-" + ArchiBuilder.Hash("new|" + s.Identifier);
                    addTo(NewComponentElements, NewElements, s);
                    merged.Elements.Add(s);
                }

                // Relations join the merged elements; their identifiers follow the merged identifiers.
                foreach (ArchiRelation r in soa.Relations) { r.Source = toMerged[r.Source]; r.Target = toMerged[r.Target]; r.Identifier = "id-" + ArchiBuilder.Hash(relationKey(r)); }
                // SoaScape relations are keyed by type and by the merged identifiers of their
                // ends. File relationships give the same key because matched file elements keep
                // their identifiers.
                ILookup<string, ArchiRelation> soaRels = soa.Relations.ToLookup(relationKey);
                // SoaScape relations already matched, so each one matches at most one file
                // relationship.
                HashSet<ArchiRelation> used = new HashSet<ArchiRelation>();
                foreach (ArchiRelation r in s_file.Relations)
                {
                    // A relationship with an invalidated end is never matched.
                    ArchiRelation s = invalid.Contains(r.Source) || invalid.Contains(r.Target) ? null
                        : soaRels[relationKey(r)].FirstOrDefault(c => !used.Contains(c));
                    if (s != null)
                    {
                        used.Add(s);
                        // SoaScape property values overwrite the file relationship's own, and the
                        // file relationship is kept in place of the SoaScape one.
                        foreach (var kv in s.Properties) r.Properties[kv.Key] = kv.Value;
                        MatchedRelations.Add(r);
                    }
                    else if (invalid.Contains(r.Source) || invalid.Contains(r.Target) || (r.Source.Entity != null && r.Target.Entity != null))
                    {
                        // An unmatched relationship is dropped when an end was invalidated or both
                        // ends carry SoaScape entities, leaving SoaScape's own relations to
                        // connect SoaScape elements; one touching a file-only element stays.
                        InvalidatedRelations.Add(r);
                        continue;
                    }
                    merged.Relations.Add(r);
                }
                // Identifiers of the relationships kept so far, both matched and surviving file
                // ones.
                HashSet<string> fileRelIds = new HashSet<string>(merged.Relations.Select(r => r.Identifier));
                foreach (ArchiRelation s in soa.Relations.Where(s => !used.Contains(s)))
                {
                    // A new relation does not take the identifier of a file relationship that stays.
                    if (fileRelIds.Contains(s.Identifier)) s.Identifier = "id-" + ArchiBuilder.Hash("new|" + s.Identifier);
                    // SoaScape relations left unmatched are new and join the merged model.
                    NewRelations.Add(s);
                    merged.Relations.Add(s);
                }

                // Property definitions are recorded by origin; a name found on both sides shows as
                // 'File and SoaScape'.
                mergeProperties(s_file, soa);
                // s_soascape and s_merged are set only here; on an exception they keep their
                // earlier values, while the buckets and s_def have already been replaced.
                s_soascape = soa;
                s_merged = merged;
                return true;
            }
            catch (Exception ex) { LastError = "Merge failed: " + ex.Message; return false; }
        }

        private static string nameKey(ArchiElement e) { return e.ArchiType + "|" + e.Name.Trim().ToLowerInvariant(); }
        /// <summary>
        /// Key made from type and end identifiers, such as Serving|id-a|id-b. It is used for
        /// matching and, hashed, as a SoaScape relation's identifier.
        /// </summary>
        private static string relationKey(ArchiRelation r) { return r.ArchiType + "|" + r.Source.Identifier + "|" + r.Target.Identifier; }

        private static void mergeProperties(ArchiModelContent file, ArchiModelContent soa)
        {
            MergedProperties = new Dictionary<string, ArchiProperty>();
            // Identifiers are numbered by first appearance, with file names first; for example,
            // the third distinct name gets propid-3.
            void add(IEnumerable<string> names, bool inFile)
            {
                foreach (string name in names)
                {
                    if (!MergedProperties.TryGetValue(name, out ArchiProperty p))
                        MergedProperties[name] = p = new ArchiProperty { Name = name, Identifier = "propid-" + (MergedProperties.Count + 1) };
                    if (inFile) p.InFile = true; else p.InSoaScape = true;
                }
            }
            if (file != null) add(propertyNames(file), true);
            // SoaScape names always include the definition property, since exports embed it.
            add(propertyNames(soa).Concat(new[] { DefinitionProperty }), false);
        }

        private static IEnumerable<string> propertyNames(ArchiModelContent m)
        {
            // Names from the model, its elements and its relations, each listed once.
            return m.Properties.Keys.Concat(m.Elements.SelectMany(e => e.Properties.Keys)).Concat(m.Relations.SelectMany(r => r.Properties.Keys)).Distinct();
        }

        //================================================================= export

        /// <summary>
        /// The model to export under def: the merged one (merged again when def is another
        /// definition than the merge's), else a fresh build from SoaScape.
        /// </summary>
        private static ArchiModelContent exportModel(ArchiRepDef def, out List<ArchiElement> elements, out List<ArchiRelation> relations)
        {
            // A merged model built under another definition is merged again under def, reusing the
            // file and the matching mode. ImportChoices is restored because reloading the file
            // resets it.
            if (s_merged != null && !def.Equals(s_mergeDef, out ArchiRepDifference diff))
            {
                ArchiRepDef imported = ImportChoices;
                // A failure becomes an exception, which SaveXML and SaveCsvAll turn into a false
                // result with LastError.
                if (!ensureLoaded(s_fileName) || !merge(def.Spawn(), s_mergeByUuid)) throw new InvalidOperationException(LastError);
                ImportChoices = imported;
            }
            ArchiModelContent m = s_merged;
            // Without a merge, the model is rebuilt from SoaScape under def on every export, and
            // def becomes s_def.
            if (m == null)
            {
                s_def = def;
                buildClean(def);
                m = s_soascape;
            }
            IEnumerable<ArchiElement> elts = m.Elements;
            // With m_applicationsOnly, only the two component buckets remain candidates, including
            // unmatched file applications and composites.
            if (def.m_applicationsOnly) elts = elts.Where(e => e.Bucket == EntityType.ApplicationComponent || e.Bucket == EntityType.CompositeApplicationComponent);
            HashSet<ArchiElement> keep = new HashSet<ArchiElement>(elts);
            if (s_subset != null && s_subset.Selection != ExportSubset.NoSubset) keep = applySubset(keep, m.Relations);
            // Filtering the model's lists rather than the sets keeps the model's order in the
            // output; a relation survives only when both its ends are kept.
            elements = m.Elements.Where(keep.Contains).ToList();
            relations = m.Relations.Where(r => keep.Contains(r.Source) && keep.Contains(r.Target)).ToList();
            return m;
        }

        /// <summary>
        /// Keeps the subset's applications, services and connectors (and the merged elements when
        /// asked), then the business units, composites, endpoints, intermediaries and hosts related
        /// to what is kept.
        /// </summary>
        private static HashSet<ArchiElement> applySubset(HashSet<ArchiElement> candidates, List<ArchiRelation> relations)
        {
            // Anchors are the subset's applications, selected apps, services and connectors.
            HashSet<Entity> anchors = new HashSet<Entity>(s_subset.Applications.Cast<Entity>().Concat(s_subset.SelectedApps)
                .Concat(s_subset.Services).Concat(s_subset.Connectors));
            bool merged = (s_subset.Selection & ExportSubset.Merged) != 0;
            // An element is seeded when it is a kept file element under Merged, or when its entity
            // or any entity up its Origin chain is an anchor.
            HashSet<ArchiElement> keep = new HashSet<ArchiElement>(candidates.Where(e => (merged && s_fromFile.Contains(e)) || inSubset(e.Entity, anchors)));
            EntityType[] attached = { EntityType.CompositeApplicationComponent, EntityType.Endpoint, EntityType.Intermediary, EntityType.Host };
            // Attached elements next to a kept element are added in either direction. Within a
            // pass an addition counts at once for later relations, and the second pass catches
            // neighbours of elements added late in the first, such as the host of an endpoint
            // whose relation came earlier.
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (ArchiRelation r in relations)
                {
                    if (keep.Contains(r.Source) && candidates.Contains(r.Target) && attached.Contains(r.Target.Bucket)) keep.Add(r.Target);
                    if (keep.Contains(r.Target) && candidates.Contains(r.Source) && attached.Contains(r.Source.Bucket)) keep.Add(r.Source);
                }
            }
            return keep;
        }

        private static bool inSubset(Entity e, HashSet<Entity> anchors)
        {
            // Walks up the Origin chain from e; a null entity, as on unmatched file elements, is
            // never in the subset.
            for (; e != null; e = e.Origin)
                if (anchors.Contains(e)) return true;
            return false;
        }

        private static IEnumerable<KeyValuePair<string, string>> exported(Dictionary<string, string> properties, ArchiRepDef def)
        {
            // With m_noExport, the UUID and definition properties are left out; every other
            // property is written.
            return properties.Where(p => !def.m_noExport || (p.Key != UuidProperty && p.Key != DefinitionProperty));
        }

        /// <summary>The identifier written; SoaScape's UUID-based identifiers are disguised when SoaScape data is left out.</summary>
        private static string exportId(ArchiConcept c, ArchiRepDef def)
        {
            // Only an identifier that is exactly 'id-' plus the concept's UUID is hashed, and file
            // identifiers pass unchanged; merge renames new elements that would collide with a
            // file identifier in this hashed form.
            return def.m_noExport && c.SoaScapeUuid != null && c.Identifier == "id-" + c.SoaScapeUuid ? "id-" + ArchiBuilder.Hash(c.Identifier) : c.Identifier;
        }

        /// <summary>Writes the current model as an ArchiMate Model Exchange file of version v, with def embedded.</summary>
        public static bool SaveXML(string fileName, ArchiRepDef def, VERSION v)
        {
            try
            {
                ArchiModelContent m = exportModel(def, out List<ArchiElement> elements, out List<ArchiRelation> relations);
                // The output version is v, whatever the loaded file's version; s_version follows
                // it only after a successful save.
                bool v3 = v == VERSION.Archi5_10;
                XNamespace ns = v3 ? c_ns3 : c_ns2;
                XAttribute lang() => new XAttribute(XNamespace.Xml + "lang", "en");
                // For 2.1 output, typeName maps 3.x names back to their 2.1 names and leaves names
                // absent from c_names21 as they are.
                string typeName(string t) => v3 ? t : c_names21.TryGetValue(t, out string t21) ? t21 : t;

                Dictionary<string, string> modelProps = new Dictionary<string, string>(m.Properties);
                // The definition goes into a copy of the model's properties, so m is not changed.
                if (!def.m_noExport) modelProps[DefinitionProperty] = def.ToJSON();
                // Property definitions cover only the names actually written, numbered in order of
                // first use, so their identifiers can differ from those in MergedProperties.
                List<string> propNames = exported(modelProps, def).Select(p => p.Key)
                    .Concat(elements.Cast<ArchiConcept>().Concat(relations).SelectMany(c => exported(c.Properties, def).Select(p => p.Key))).Distinct().ToList();
                Dictionary<string, string> propIds = propNames.Select((n, i) => new { n, i }).ToDictionary(p => p.n, p => "propid-" + (p.i + 1));

                XElement props(Dictionary<string, string> p)
                {
                    List<XElement> list = exported(p, def).Select(kv => new XElement(ns + "property",
                        new XAttribute(v3 ? "propertyDefinitionRef" : "identifierref", propIds[kv.Key]), new XElement(ns + "value", lang(), kv.Value))).ToList();
                    // An owner with no written properties gets no properties element.
                    return list.Count == 0 ? null : new XElement(ns + "properties", list);
                }
                XElement doc(string d) => string.IsNullOrEmpty(d) ? null : new XElement(ns + "documentation", lang(), d);
                XElement label(string n) => string.IsNullOrEmpty(n) ? null : new XElement(ns + (v3 ? "name" : "label"), lang(), n);

                XElement root = new XElement(ns + "model",
                    new XAttribute(XNamespace.Xmlns + "xsi", c_xsi.NamespaceName),
                    new XAttribute("identifier", m.Identifier ?? "id-" + Guid.NewGuid()),
                    new XElement(ns + "name", lang(), m.Name), doc(m.Documentation), props(modelProps));
                // Empty sections are left out. Every element gets a name element, empty when
                // needed, while a relationship gets one only when it is named.
                if (elements.Count > 0)
                    root.Add(new XElement(ns + "elements", elements.Select(e => new XElement(ns + "element",
                        new XAttribute("identifier", exportId(e, def)), new XAttribute(c_xsi + "type", typeName(e.ArchiType)),
                        label(e.Name) ?? new XElement(ns + (v3 ? "name" : "label"), lang(), ""), doc(e.Documentation), props(e.Properties)))));
                // Relationship identifiers are written as held, while their ends go through
                // exportId so they match the identifiers written for the elements.
                if (relations.Count > 0)
                    root.Add(new XElement(ns + "relationships", relations.Select(r => new XElement(ns + "relationship",
                        new XAttribute("identifier", r.Identifier), new XAttribute("source", exportId(r.Source, def)), new XAttribute("target", exportId(r.Target, def)),
                        new XAttribute(c_xsi + "type", typeName(r.ArchiType)), v3 && r.AccessType != null ? new XAttribute("accessType", r.AccessType) : null,
                        label(r.Name), doc(r.Documentation), props(r.Properties)))));
                // Definitions are written after elements and relationships; 3.x gives each name in
                // a child element and 2.1 in an attribute.
                if (propNames.Count > 0)
                    root.Add(v3
                        ? new XElement(ns + "propertyDefinitions", propNames.Select(n => new XElement(ns + "propertyDefinition",
                            new XAttribute("identifier", propIds[n]), new XAttribute("type", "string"), new XElement(ns + "name", lang(), n))))
                        : new XElement(ns + "propertydefs", propNames.Select(n => new XElement(ns + "propertydef",
                            new XAttribute("identifier", propIds[n]), new XAttribute("name", n), new XAttribute("type", "string")))));

                // XDocument.Save creates the file or overwrites an existing one.
                new XDocument(new XDeclaration("1.0", "UTF-8", null), root).Save(fileName);
                s_version = v;
                return true;
            }
            catch (Exception ex) { LastError = ex.Message; return false; }
        }

        /// <summary>Writes the current model as Archi's CSV files prefix+elements.csv, prefix+relations.csv and prefix+properties.csv.</summary>
        public static bool SaveCsvAll(ArchiRepDef def, string directory, string filePrefix)
        {
            try
            {
                // The directory must exist; the file names are the prefix joined to it, so prefix
                // 'x_' gives x_elements.csv.
                if (!Directory.Exists(directory)) { LastError = "Export directory not found: " + directory; return false; }
                ArchiModelContent m = exportModel(def, out List<ArchiElement> elements, out List<ArchiRelation> relations);
                // A model without an identifier gets a fresh one on each export, shared by its
                // element row and its property rows.
                string modelId = m.Identifier ?? "id-" + Guid.NewGuid();

                StringBuilder elts = csvLine(new StringBuilder(), "ID", "Type", "Name", "Documentation", "Specialization");
                // The model itself is the first element row, typed ArchimateModel, so that model
                // properties can refer to its ID.
                csvLine(elts, modelId, "ArchimateModel", m.Name, m.Documentation, "");
                foreach (ArchiElement e in elements) csvLine(elts, exportId(e, def), e.ArchiType, e.Name, e.Documentation, "");

                StringBuilder rels = csvLine(new StringBuilder(), "ID", "Type", "Name", "Documentation", "Source", "Target", "Specialization");
                foreach (ArchiRelation r in relations)
                    csvLine(rels, r.Identifier, r.ArchiType + "Relationship", r.Name, r.Documentation, exportId(r.Source, def), exportId(r.Target, def), "");

                StringBuilder props = csvLine(new StringBuilder(), "ID", "Key", "Value");
                // Model properties come first, then those of each element and relation, keyed by
                // the same IDs written in the other two files.
                foreach (var kv in exported(m.Properties, def)) csvLine(props, modelId, kv.Key, kv.Value);
                foreach (ArchiConcept c in elements.Cast<ArchiConcept>().Concat(relations))
                    foreach (var kv in exported(c.Properties, def)) csvLine(props, exportId(c, def), kv.Key, kv.Value);

                string prefix = Path.Combine(directory, filePrefix ?? "");
                // UTF-8 without a byte order mark.
                Encoding utf8 = new UTF8Encoding(false);
                File.WriteAllText(prefix + "elements.csv", elts.ToString(), utf8);
                File.WriteAllText(prefix + "relations.csv", rels.ToString(), utf8);
                File.WriteAllText(prefix + "properties.csv", props.ToString(), utf8);
                return true;
            }
            catch (Exception ex) { LastError = ex.Message; return false; }
        }

        private static StringBuilder csvLine(StringBuilder stb, params string[] values)
        {
            // Every field is quoted, inner quotes are doubled and null is written as empty, so the
            // value say "hi" becomes "say ""hi"""; each line ends in CRLF.
            stb.Append(string.Join(",", values.Select(v => "\"" + (v ?? "").Replace("\"", "\"\"") + "\""))).Append("\r\n");
            return stb;
        }
    }
}

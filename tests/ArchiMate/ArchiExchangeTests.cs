/*
 * Exercises the round trip between the SoaScape database and ArchiMate exchange files through the
 * static SoaBrowser and ArchiReconciler. A test builds an Archi model from the loaded database
 * under an ArchiRepDef and saves it as XML or CSV. Several tests then edit the saved XML with LINQ
 * to XML, load it back, and check how the reconciler sorts elements and relations into matched,
 * new, unmatched and invalidated sets. The reconciler keeps its results in static members, so each
 * assertion reads the state left by the latest build, load, process or save call, and the order of
 * calls inside a test matters.
 */
using System.IO;
using System.Xml.Linq;
using ArchiMateExchange;
using SoaScapeLib;
using static ArchiMateExchange.ArchiRepresentation;

namespace Tests.ArchiMate;

/// <summary>The engine and the store are static: every test reloads the sample database, one test at a time.</summary>
[Collection("SoaBrowser")]
public class ArchiExchangeTests : IDisposable
{
    /// <summary>
    /// Resolved against the application base directory, so the sample has to sit beside the test
    /// binaries.
    /// </summary>
    private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.json");
    /// <summary>
    /// A new GUID per instance gives each test its own directory under the temp path. xUnit creates
    /// one instance per test, so files from one test never reach another.
    /// </summary>
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "archi-" + Guid.NewGuid());

    /// <summary>
    /// Runs before every test. The second LoadDB argument is false, and CheckEnsureUuids runs next,
    /// so tests start from a database with UUIDs. LastError becomes the failure message if loading
    /// fails.
    /// </summary>
    public ArchiExchangeTests()
    {
        Assert.True(SoaBrowser.LoadDB(Sample, false), SoaBrowser.LastError);
        SoaBrowser.CheckEnsureUuids();
        Directory.CreateDirectory(m_dir);
    }

    /// <summary>
    /// A recursive delete removes everything the test wrote, and it runs even when assertions fail.
    /// </summary>
    public void Dispose() => Directory.Delete(m_dir, true);

    /// <summary>The built-in definition switched to RUNTIME in PROD with everything included.</summary>
    private static ArchiRepDef RuntimeDef()
    {
        // With two null stored strings, DeserializeExchangeSettings hands back a definition built
        // without stored settings. The default-definition and use-default outputs are discarded.
        DeserializeExchangeSettings([null, null], out ArchiRepDef def, out _, out _);
        // Runtime mode needs a service domain that exists in the database. The verification test
        // shows that an unknown domain makes the export choices not ok.
        def.Runtime = true; def.ServiceDomain = "PROD";
        // These switches put infrastructure, intermediaries and API endpoints into the build, so
        // the exported model contains the Intermediary entries the first theory asserts.
        def.InfraIncluded = true; def.IntermediariesIncluded = true; def.ApiRep.EndpointsIncluded = true;
        return def;
    }

    /// <summary>Exports as the form does: rebuild, verify, save.</summary>
    private string Export(ArchiRepDef def, VERSION v, string name = "model.xml")
    {
        // Rebuilds the reconciler's model from the database for version v. Afterwards the New
        // collections hold what will be written, and callers read them as their expected counts.
        ArchiReconciler.BuildCleanArchiFromSoaScape(v, def);
        // The return value says the check ran, and ok says the choices are acceptable. Both must
        // hold, and message explains a failure. The check always uses Archi5_10, whatever v is.
        Assert.True(ArchiReconciler.VerifyExportChoices(def, out string message, out bool ok, VERSION.Archi5_10), message);
        Assert.True(ok, message);
        string file = Path.Combine(m_dir, name);
        Assert.True(ArchiReconciler.SaveXML(file, def, v), ArchiReconciler.LastError);
        return file;
    }

    /// <summary>Imports and merges as the form does when the file's definition is honoured.</summary>
    private static void Import(string file, bool matchByUuid)
    {
        // The model is first rebuilt under a default definition. LoadXml reads the file and its
        // stored definition into ImportChoices. ProcessModelFromXml then reconciles the file with
        // the database, by UUID or by name. Because ImportChoices is dereferenced here, the helper
        // only suits files that carry a definition. Files without one go through the surrogate
        // overload instead.
        ArchiReconciler.BuildCleanArchiFromSoaScape(VERSION.Archi5_10, new ArchiRepDef());
        Assert.True(ArchiReconciler.LoadXml(file), ArchiReconciler.LastError);
        Assert.True(ArchiReconciler.ProcessModelFromXml(file, matchByUuid, ArchiReconciler.ImportChoices.ApplRep.OwnershipIncluded), ArchiReconciler.LastError);
    }

    /// <summary>
    /// Succeeds only when the reconcile found everything in the file in the database: matched
    /// counts equal the exported counts, and nothing is unmatched, new or invalidated.
    /// </summary>
    private static void AssertAllMatched(int elements, int relations)
    {
        Assert.Equal(elements, ArchiReconciler.TallyMatchedElements());
        // Comparing the three tallies as one array reports all of them whenever any one is
        // non-zero.
        Assert.Equal([0, 0, 0], new[] { ArchiReconciler.TallyUnmatchedElements(), ArchiReconciler.TallyNewElements(), ArchiReconciler.TallyInvalidatedElements() });
        Assert.Equal(relations, ArchiReconciler.MatchedRelations.Count);
        Assert.Empty(ArchiReconciler.NewRelations);
        Assert.Empty(ArchiReconciler.InvalidatedRelations);
    }

    /// <summary>
    /// Each export version writes its own root namespace. After the round trip, the stored
    /// definition equals the exported one and VER3 follows the version read from the file.
    /// </summary>
    [Theory]
    [InlineData(VERSION.Archi5_10, "http://www.opengroup.org/xsd/archimate/3.0/")]
    [InlineData(VERSION.ArchiOlder, "http://www.opengroup.org/xsd/archimate")]
    public void An_exported_file_imports_with_its_definition_and_everything_matched(VERSION v, string ns)
    {
        ArchiRepDef def = RuntimeDef();
        string file = Export(def, v);
        // Captured right after Export, before Import rebuilds the reconciler and replaces these
        // collections.
        int elements = ArchiReconciler.TallyNewElements(), relations = ArchiReconciler.NewRelations.Count;
        Assert.Equal(ns, XDocument.Load(file).Root.Name.NamespaceName);
        // Each element the build reported as new appears as exactly one element node in the chosen
        // namespace.
        Assert.Equal(elements, XDocument.Load(file).Descendants(XName.Get("element", ns)).Count());
        Assert.Contains(EntityType.Intermediary, ArchiReconciler.NewElements.Keys);
        Assert.NotEmpty(ArchiReconciler.NewComponentElements[EntityType.BUSINESS_UNIT]);

        Import(file, true);
        // Equals compares the whole definition, so every setting changed in RuntimeDef must
        // survive the write and read.
        Assert.True(def.Equals(ArchiReconciler.ImportChoices, out _));
        Assert.Equal(v == VERSION.Archi5_10, ArchiReconciler.VER3);
        AssertAllMatched(elements, relations);
        // Applications come back as matched SystemComponent entries whose entity is an ApplEntity.
        Assert.NotEmpty(ArchiReconciler.MatchedComponentElements[EntityType.SystemComponent].Select(e => e.Entity as AgentEntity).OfType<ApplEntity>());
    }

    [Fact]
    public void A_renamed_element_is_discarded_by_name_matching_and_kept_by_uuid_while_Archi_additions_stay()
    {
        // The export is edited by hand. CRM is renamed, and a Grouping element and a Serving
        // relationship from CRM to it are added, neither of which exists in the database.
        string file = Export(RuntimeDef(), VERSION.Archi5_10);
        int relations = ArchiReconciler.NewRelations.Count;
        XDocument doc = XDocument.Load(file);
        XNamespace ns = doc.Root.Name.Namespace, xsi = "http://www.w3.org/2001/XMLSchema-instance";
        // Single requires exactly one element named CRM in the sample export. The node is kept so
        // its identifier can be read after the rename.
        XElement crm = doc.Descendants(ns + "element").Single(e => e.Element(ns + "name").Value == "CRM");
        crm.Element(ns + "name").Value = "CRM NG";
        // id-user has no counterpart in the database, so the reconciler treats it as an element
        // added in Archi.
        doc.Descendants(ns + "elements").Single().Add(new XElement(ns + "element", new XAttribute("identifier", "id-user"),
            new XAttribute(xsi + "type", "Grouping"), new XElement(ns + "name", "Take order")));
        doc.Descendants(ns + "relationships").Single().Add(new XElement(ns + "relationship", new XAttribute("identifier", "id-userrel"),
            new XAttribute("source", crm.Attribute("identifier").Value), new XAttribute("target", "id-user"), new XAttribute(xsi + "type", "Serving")));
        doc.Save(file);

        // Matching by name, CRM NG finds nothing. The database's CRM is rebuilt as new, and the
        // renamed element in the file is invalidated.
        Import(file, false);
        Assert.False(ArchiReconciler.MayChangeExportVersion()); // Grouping has no 2.1 counterpart
        Assert.Equal("CRM", ArchiReconciler.NewComponentElements[EntityType.APPLICATION_COMPONENT].Single().Name);
        Assert.Equal("CRM NG", ArchiReconciler.InvalidatedComponentElements[EntityType.ApplicationComponent].Single().Name);
        // Both the renamed element and the Archi-only Grouping are listed as unmatched, across the
        // component lists and the other lists.
        Assert.Equal(["CRM NG", "Take order"], ArchiReconciler.UnmatchedComponentElements.Values.Concat(ArchiReconciler.UnmatchedElements.Values).SelectMany(l => l).Select(e => e.Name).OrderBy(n => n));
        Assert.Contains(ArchiReconciler.InvalidatedRelations, r => r.Identifier == "id-userrel");
        Assert.Equal(ArchiReconciler.NewRelations.Count + 1, ArchiReconciler.InvalidatedRelations.Count);
        string merged = Path.Combine(m_dir, "merged.xml");
        // Saving under ImportChoices writes the merge: the Archi-only element survives, and the
        // renamed one is dropped.
        Assert.True(ArchiReconciler.SaveXML(merged, ArchiReconciler.ImportChoices, VERSION.Archi5_10));
        string text = File.ReadAllText(merged);
        Assert.Contains("Take order", text);
        Assert.DoesNotContain("CRM NG", text);

        // Matching by UUID pairs the renamed element with CRM, and the database name wins. Nothing
        // is new or invalidated, and all exported relations match again even though the file also
        // holds id-userrel.
        Import(file, true);
        Assert.Equal("CRM", ArchiReconciler.MatchedComponentElements[EntityType.ApplicationComponent]
            .Single(e => e.Identifier == crm.Attribute("identifier").Value).Name);
        Assert.Equal(0, ArchiReconciler.TallyNewElements() + ArchiReconciler.TallyInvalidatedElements());
        Assert.Equal(relations, ArchiReconciler.MatchedRelations.Count);
    }

    [Fact]
    public void A_renamed_element_of_a_file_without_uuids_comes_back_new_under_its_own_identifier()
    {
        Assert.True(SoaBrowser.LoadDB(Sample, false), SoaBrowser.LastError); // no export UUIDs
        DeserializeExchangeSettings([null, null], out ArchiRepDef def, out _, out _);
        // This database has no UUIDs, so the file carries none, and the later UUID-matching import
        // cannot use them.
        string file = Export(def, VERSION.Archi5_10);
        XDocument doc = XDocument.Load(file);
        XNamespace ns = doc.Root.Name.Namespace, xsi = "http://www.w3.org/2001/XMLSchema-instance";
        // Single throws unless exactly one element has the name, which ties the edits to the
        // sample's contents. The local function captures doc, so it follows later reassignments of
        // doc.
        XElement named(string name) => doc.Descendants(ns + "element").Single(e => e.Element(ns + "name").Value == name);
        named("Email Relay").Element(ns + "name").Value = "Mail Gateway";
        // The identifier is read before the element is removed, so the relationships touching it
        // can still be found.
        string gone = named("Stock API").Attribute("identifier").Value;
        // Its relationship to Route Planner is reconnected to a new element and keeps its identifier.
        doc.Descendants(ns + "relationship").Single(r => r.Attribute("source").Value == gone
            && r.Attribute("target").Value == named("Route Planner").Attribute("identifier").Value).Attribute("source").Value = "id-user";
        // Runs after the reconnection above, so that relationship, whose source is now id-user,
        // survives while the other links of the removed element go.
        doc.Descendants(ns + "relationship").Where(r => r.Attribute("source").Value == gone || r.Attribute("target").Value == gone).Remove();
        named("Stock API").Remove();
        // Adds the Node that the reconnected relationship now starts from.
        doc.Descendants(ns + "elements").Single().Add(new XElement(ns + "element", new XAttribute("identifier", "id-user"),
            new XAttribute(xsi + "type", "Node"), new XElement(ns + "name", "Mainframe")));
        doc.Save(file);

        Import(file, true);
        // These exact relation counts hold for the sample after these edits, and they change if
        // the sample file does.
        Assert.Equal([29, 3], new[] { ArchiReconciler.MatchedRelations.Count, ArchiReconciler.NewRelations.Count });
        string merged = Path.Combine(m_dir, "merged.xml");
        Assert.True(ArchiReconciler.SaveXML(merged, ArchiReconciler.ImportChoices, VERSION.Archi5_10), ArchiReconciler.LastError);
        // Collects every identifier attribute in the merged file. The distinct check fails if the
        // merge gave two nodes the same identifier, for example a database element reusing an
        // identifier kept from the file.
        List<string> ids = XDocument.Load(merged).Descendants().Select(x => (string)x.Attribute("identifier")).Where(i => i != null).ToList();
        Assert.Equal(ids.Count, ids.Distinct().Count());
        // Loading the merged file again checks that it still reads, including that relationships
        // name existing elements.
        Assert.True(ArchiReconciler.LoadXml(merged), ArchiReconciler.LastError);

        // Exported from a database with UUIDs but with the exclude switch on: a renamed application comes back new beside the file's one.
        SoaBrowser.CheckEnsureUuids();
        // NoExport(true) keeps UUIDs out of the file even though the database now has them.
        def.NoExport(true);
        // Export rebuilds the model and overwrites file. doc is reread, so named now searches the
        // new export.
        doc = XDocument.Load(file = Export(def, VERSION.Archi5_10));
        named("Billing").Element(ns + "name").Value = "Billing Renamed";
        gone = named("Ledger API").Attribute("identifier").Value;
        doc.Descendants(ns + "relationship").Where(r => r.Attribute("source").Value == gone || r.Attribute("target").Value == gone).Remove();
        named("Ledger API").Remove();
        doc.Save(file);
        Assert.True(ArchiReconciler.LoadXml(file), ArchiReconciler.LastError);
        // The file holds no definition, so ImportChoices stays null and processing needs the
        // surrogate overload.
        Assert.Null(ArchiReconciler.ImportChoices);
        Assert.True(ArchiReconciler.ProcessModelFromXml(file, def.SpawnAsSurrogate()), ArchiReconciler.LastError);
        // Exact matched, unmatched and new tallies for the sample after renaming Billing and
        // deleting Ledger API.
        Assert.Equal([22, 1, 2], new[] { ArchiReconciler.TallyMatchedElements(), ArchiReconciler.TallyUnmatchedElements(), ArchiReconciler.TallyNewElements() });
        // The merge is saved under def, then checked again for duplicate identifiers and for
        // loading.
        Assert.True(ArchiReconciler.SaveXML(merged, def, VERSION.Archi5_10), ArchiReconciler.LastError);
        ids = XDocument.Load(merged).Descendants().Select(x => (string)x.Attribute("identifier")).Where(i => i != null).ToList();
        Assert.Equal(ids.Count, ids.Distinct().Count());
        Assert.True(ArchiReconciler.LoadXml(merged), ArchiReconciler.LastError);
    }

    [Fact]
    public void A_file_without_SoaScape_data_merges_by_name_under_a_surrogate_definition()
    {
        ArchiRepDef def = RuntimeDef();
        def.NoExport(true);
        string file = Export(def, VERSION.Archi5_10);
        int elements = ArchiReconciler.TallyNewElements(), relations = ArchiReconciler.NewRelations.Count;
        // Confirms that NoExport left no UUID property in the file, so the import can only match
        // by name.
        Assert.DoesNotContain("SoaScape UUID", File.ReadAllText(file));

        // Rebuilt under the definition used for export, so every element in the file should find a
        // name match.
        ArchiReconciler.BuildCleanArchiFromSoaScape(VERSION.Archi5_10, def);
        Assert.True(ArchiReconciler.LoadXml(file));
        Assert.Null(ArchiReconciler.ImportChoices);
        ArchiRepDef surrogate = def.SpawnAsSurrogate();
        Assert.True(ArchiReconciler.ProcessModelFromXml(file, surrogate));
        // ProcessModelFromXml installs the surrogate object itself as ImportChoices, so the change
        // made to it below affects the next save.
        Assert.Same(surrogate, ArchiReconciler.ImportChoices);
        AssertAllMatched(elements, relations);

        // Exporting under another definition merges again under that one.
        surrogate.ApplRep.OwnershipIncluded = false;
        // After saving under the changed surrogate, the reconciler's tallies reflect that
        // definition: business units are unmatched, and nothing is new or invalidated.
        Assert.True(ArchiReconciler.SaveXML(file, surrogate, VERSION.Archi5_10));
        Assert.NotEmpty(ArchiReconciler.UnmatchedComponentElements[EntityType.BUSINESS_UNIT]);
        Assert.Equal(0, ArchiReconciler.TallyNewElements() + ArchiReconciler.TallyInvalidatedElements());
    }

    [Fact]
    public void Csv_export_writes_the_three_Archi_files_with_the_prefix()
    {
        ArchiRepDef def = RuntimeDef();
        ArchiReconciler.BuildCleanArchiFromSoaScape(VERSION.Archi5_10, def);
        // Writes the elements, relations and properties files into the directory, each name
        // starting with the prefix.
        Assert.True(ArchiReconciler.SaveCsvAll(def, m_dir, "nw_"), ArchiReconciler.LastError);
        string[] elements = File.ReadAllLines(Path.Combine(m_dir, "nw_elements.csv"));
        string[] relations = File.ReadAllLines(Path.Combine(m_dir, "nw_relations.csv"));
        string[] properties = File.ReadAllLines(Path.Combine(m_dir, "nw_properties.csv"));

        // Headers and values are quoted and comma separated, and each data row starts with a
        // quoted id- identifier.
        Assert.Equal("\"ID\",\"Type\",\"Name\",\"Documentation\",\"Specialization\"", elements[0]);
        Assert.StartsWith("\"id-", elements[1]);
        Assert.Contains(",\"ArchimateModel\",", elements[1]);
        // There is one row more than the new elements because the model itself is written as the
        // ArchimateModel row checked above.
        Assert.Equal(ArchiReconciler.TallyNewElements() + 1, elements.Count(l => l.StartsWith("\"id-")));
        Assert.Equal("\"ID\",\"Type\",\"Name\",\"Documentation\",\"Source\",\"Target\",\"Specialization\"", relations[0]);
        Assert.Equal(ArchiReconciler.NewRelations.Count, relations.Count(l => l.StartsWith("\"id-")));
        Assert.Contains(relations, l => l.Contains(",\"ServingRelationship\","));
        Assert.Equal("\"ID\",\"Key\",\"Value\"", properties[0]);
        // UUIDs travel as properties under the key SoaScape UUID.
        Assert.Contains(properties, l => l.Contains(",\"SoaScape UUID\","));

        def.NoExport(true);
        Assert.True(ArchiReconciler.SaveCsvAll(def, m_dir, "anon_"));
        // With NoExport on, the properties file keeps only its header.
        Assert.Single(File.ReadAllLines(Path.Combine(m_dir, "anon_properties.csv")));
        // A target directory that does not exist makes SaveCsvAll return false and name the path
        // in LastError.
        Assert.False(ArchiReconciler.SaveCsvAll(def, Path.Combine(m_dir, "missing"), "x_"));
        Assert.Contains("missing", ArchiReconciler.LastError);
    }

    [Fact]
    public void Subset_and_applications_only_limit_what_is_written()
    {
        ArchiRepDef def = RuntimeDef();
        ArchiReconciler.BuildCleanArchiFromSoaScape(VERSION.Archi5_10, def);
        // CRM must be a deployed application of PROD in the sample; otherwise First throws.
        ApplEntity crm = SoaBrowser.GetServiceDomain("PROD").DeployedApplications.First(a => a.Name == "CRM");
        // With CRM as the only application and selected app, CRM is the only ApplicationComponent
        // written, while ApplicationInterface elements are still written.
        ArchiReconciler.SetSubset(new ArchiSubsetDef(ExportSubset.TopLevelSelected) { Applications = [crm], SelectedApps = [crm], Services = crm.Services });
        string file = Path.Combine(m_dir, "subset.xml");
        // The model was built before SetSubset, so the subset only limits what SaveXML writes.
        Assert.True(ArchiReconciler.SaveXML(file, def, VERSION.Archi5_10));
        XNamespace ns = "http://www.opengroup.org/xsd/archimate/3.0/", xsi = "http://www.w3.org/2001/XMLSchema-instance";
        List<XElement> written = XDocument.Load(file).Descendants(ns + "element").ToList();
        Assert.Equal(["CRM"], written.Where(e => e.Attribute(xsi + "type").Value == "ApplicationComponent").Select(e => e.Element(ns + "name").Value));
        Assert.Contains(written, e => e.Attribute(xsi + "type").Value == "ApplicationInterface");

        // The subset is static state, so it is reset first and the applications-only switch is
        // checked on its own.
        ArchiReconciler.SetSubset(new ArchiSubsetDef(ExportSubset.NoSubset));
        def.ExportApplicationsOnly(true);
        Assert.True(ArchiReconciler.SaveXML(file, def, VERSION.Archi5_10));
        // Sorting the distinct types makes the check independent of element order.
        Assert.Equal(["ApplicationCollaboration", "ApplicationComponent", "BusinessActor"],
            XDocument.Load(file).Descendants(ns + "element").Select(e => e.Attribute(xsi + "type").Value).Distinct().OrderBy(t => t));
    }

    [Fact]
    public void Verification_blocks_an_unknown_or_missing_runtime_domain()
    {
        ArchiRepDef def = RuntimeDef();
        def.ServiceDomain = "NOWHERE";
        // The check itself runs and returns true, but ok is false and the message names the
        // unknown domain. An empty domain fails the same way.
        Assert.True(ArchiReconciler.VerifyExportChoices(def, out string message, out bool ok, VERSION.Archi5_10));
        Assert.False(ok);
        Assert.Contains("NOWHERE", message);
        def.ServiceDomain = "";
        ArchiReconciler.VerifyExportChoices(def, out message, out ok, VERSION.Archi5_10);
        Assert.False(ok);
    }

    [Theory]
    [InlineData("<model xmlns=\"urn:other\"/>", "Not an ArchiMate")]
    [InlineData("<model xmlns=\"http://www.opengroup.org/xsd/archimate/3.0/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" identifier=\"m\"><relationships>"
        + "<relationship identifier=\"r\" source=\"a\" target=\"b\" xsi:type=\"Serving\"/></relationships></model>", "unknown element")]
    [InlineData("<model xmlns=\"http://www.opengroup.org/xsd/archimate/3.0/\" identifier=\"m\"><elements><element identifier=\"a\"/></elements></model>", "without type")]
    public void LoadXml_fails_on_a_broken_file_with_the_reason(string content, string reason)
    {
        // The three inputs are a foreign root namespace, a relationship whose ends name no
        // element, and an element without xsi:type. Each must fail with its reason in LastError.
        string file = Path.Combine(m_dir, "broken.xml");
        File.WriteAllText(file, content);
        Assert.False(ArchiReconciler.LoadXml(file));
        Assert.NotEmpty(ArchiReconciler.LastError);
        Assert.Contains(reason, ArchiReconciler.LastError);
    }

    [Fact]
    public void Stored_definitions_are_restored_and_unreadable_ones_replaced()
    {
        ArchiRepDef def = RuntimeDef();
        // Non-default values in the API and connection representations make the equality checks
        // below meaningful.
        def.ApiRep.AddonRelationA2A = ArchiEltType.ServingRelation;
        def.ConnRepList[0].RepresentationType = ArchiEltType.SystemSoftware;
        // Both stored strings parse, so the call returns true, useDefault is false, and both
        // outputs equal def.
        Assert.True(DeserializeExchangeSettings([def.ToJSON(), def.ToJSON()], out ArchiRepDef last, out ArchiRepDef byDefault, out bool useDefault));
        Assert.False(useDefault);
        Assert.True(def.Equals(last, out _) && def.Equals(byDefault, out _));
        // Shows that Equals notices the changed fields, so the matches above are not trivial.
        Assert.False(def.Equals(new ArchiRepDef(), out _));

        // An unreadable second string makes the call return false and set useDefault, while
        // byDefault still equals def.
        Assert.False(DeserializeExchangeSettings([def.ToJSON(), "{ broken"], out last, out byDefault, out useDefault));
        Assert.True(useDefault);
        Assert.True(def.Equals(byDefault, out _));
    }
}

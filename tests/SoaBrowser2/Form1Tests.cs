/*
 * Drives the main window through the shared AppFixture: each test reads Form1's controls by field
 * name through reflection, clicks them on the UI thread and answers any modal dialog through
 * Dialogs. Several tests load another database, made in the work folder from the sample's JSON by
 * plain text replacement, through LastDatabase and getDatabase, and reload the sample in a finally
 * block through loadSample. The fixture and its form are shared by the whole collection, which
 * runs without parallelism, so each test must leave the sample loaded and no dialog open for the
 * tests that follow.
 */
using System.Windows.Forms;
using MiniExcelLibs;
using SoaBrowser2;
using SoaGui;
using SoaScapeLib;

namespace Tests.SoaBrowser2;

/// <summary>
/// The jobs of SoaBrowser2's main window, each tried through Form1 as Program starts it on the
/// sample database, then the rules they rest on.
/// </summary>
[Collection("SoaBrowser2")]
public class Form1Tests
{
    /// <summary>
    /// One form for every test of the collection: whatever a test changes on it is what the next
    /// test starts from.
    /// </summary>
    private readonly AppFixture m_app;

    public Form1Tests(AppFixture app) => m_app = app;

    /// <summary>
    /// Reads a Form1 field on the UI thread; inside another Ui lambda it runs directly, because Ui
    /// calls f itself when no Invoke is required.
    /// </summary>
    private T item<T>(string name) where T : class => m_app.Field<T>(name);

    /// <summary>
    /// The item is both read and clicked on the UI thread, so handlers run there as they would for
    /// a user.
    /// </summary>
    private void click(string name) => m_app.Ui(() => item<ToolStripItem>(name).PerformClick());

    /// <summary>
    /// Clicks an item of a context menu as if the menu had been opened on source (Mono keeps the
    /// menu's source control in a field that only a right click sets).
    /// </summary>
    private void fromMenu(string menu, Control source, string itemName) => m_app.Ui(() =>
    {
        // Clicking the item alone would leave the menu's source control unset, and handlers that
        // ask which control opened the menu would not find the tree.
        var cms = item<ContextMenuStrip>(menu);
        typeof(ContextMenuStrip).GetField("source_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(cms, source);
        item<ToolStripItem>(itemName).PerformClick();
    });

    /// <summary>
    /// True when any list box or grid anywhere in the dialog holds at least one entry, which tells
    /// a filled result list from an empty one.
    /// </summary>
    private static bool showsList(Form dlg) =>
        AppFixture.All(dlg).OfType<ListBox>().Any(l => l.Items.Count > 0) || AppFixture.All(dlg).OfType<DataGridView>().Any(g => g.Rows.Count > 0);

    [Fact]
    public void Start_FillsTheWorkFolderAndLoadsTheSampleDatabase()
    {
        // The start copies at least five files into the web folder, the Dutch help page into DOC,
        // and creates LOG and SpecialReports.
        Assert.True(Directory.GetFiles(Path.Combine(m_app.WorkDir, "web")).Length >= 5);
        Assert.True(File.Exists(Path.Combine(m_app.WorkDir, "DOC", "SoaBrowser2-NL.htm")));
        Assert.True(Directory.Exists(Path.Combine(m_app.WorkDir, "LOG")) && Directory.Exists(Path.Combine(m_app.WorkDir, "SpecialReports")));
        Assert.Equal("DB: " + Path.GetFileName(m_app.SampleDb), m_app.Ui(() => item<ToolStripStatusLabel>("labelDbName").Text));
        // The expected text uses the save time the loaded database itself holds, so it matches
        // whatever the sample contains.
        Assert.Equal("Using DB saved on: " + Housekeeping.LastSaveTimeDate, m_app.Ui(() => item<ToolStripLabel>("labelDateDB").Text));
        Assert.True(m_app.Ui(() => item<DataGridView>("dataGridServices").Rows.Count) > 0);
    }

    [Fact]
    public void Grids_ShowThePortfolioAndRefresh()
    {
        var apps = item<DataGridView>("dataGridApplications");
        // The control is fetched once; its rows are still read through Ui, since the grid belongs
        // to the UI thread.
        int rows = m_app.Ui(() => apps.Rows.Count);
        Assert.True(rows > 0);
        m_app.Ui(() => item<CheckBox>("checkNewLineApps").Checked = true);
        click("buttonRefresh3");
        // The new-line option may change how cells are drawn, but the refresh must give the same
        // number of rows.
        Assert.Equal(rows, m_app.Ui(() => apps.Rows.Count));
        click("buttonRefresh6");
        Assert.True(m_app.Ui(() => item<DataGridView>("dataGridServices").Rows.Count) > 0);
        Assert.True(m_app.Ui(() => item<DataGridView>("dataGridApplVersions").Rows.Count) > 0);
        Assert.True(m_app.Ui(() => item<DataGridView>("dataGridComposites").Rows.Count) > 0);
        // The column filter found its button on the grid's tab and wrote the filter state on it.
        Assert.DoesNotContain("GridColumns", m_app.Ui(() => item<ToolStripButton>("buttonGridColumnsApps").Text));

        // A database without application versions: the versions grid's refresh fails on the empty list.
        string none = Path.Combine(m_app.WorkDir, "DB", "NoVersions.json");
        // A database with one save time, one service domain and no applications or versions.
        File.WriteAllText(none, "{ \"Housekeeping\": { \"LastSaveTimeDate\": \"2026-01-01T00:00:00\" }, \"ServiceDomains\": [ { \"Id\": \"D\", \"Name\": \"TEST\" } ] }");
        try
        {
            m_app.Ui(() => DatabaseSettings.Default.LastDatabase = none);
            // With true as first argument getDatabase loads LastDatabase without asking, as the
            // broken-file test below shows by contrast.
            Assert.True((bool)m_app.Call("getDatabase", true, false));
            click("buttonRefresh4");
        }
        finally
        {
            // Runs even when the refresh throws, so later tests get the sample back.
            loadSample();
        }
        // Double-clicking a link cell makes it a text cell, also an empty one; the grid's change
        // handler runs once for it.
        var versions = item<DataGridView>("dataGridApplVersions");
        int url = m_app.Ui(() => versions.Columns["url"].Index);
        // Names are read before the double click, so their positions are the row indexes the event
        // arguments need.
        var names = cells("dataGridApplVersions", "name");
        var output = new StringWriter();
        TextWriter stdout = Console.Out;
        // The grid's change handler writes a trace line to the console; redirecting it lets the
        // test count those lines.
        Console.SetOut(output);
        try
        {
            m_app.Call("dataGrid_CellContentDoubleClick", versions, new DataGridViewCellEventArgs(url, names.IndexOf("CRM")));
        }
        finally
        {
            // Restored in finally so a failing call cannot leave the console redirected for the
            // tests after this one.
            Console.SetOut(stdout);
        }
        // Exactly one line of the captured output may name the handler, so the double click fired
        // it once.
        Assert.Single(output.ToString().Split('\n'), l => l.Contains("dataGridApplVersions CellValueChanged"));
        m_app.Call("dataGrid_CellContentDoubleClick", versions, new DataGridViewCellEventArgs(url, names.IndexOf("Billing")));
        // The Billing row's cell is replaced with a text box cell, which the type check reads
        // back.
        Assert.IsType<DataGridViewTextBoxCell>(m_app.Ui(() => versions.Rows[names.IndexOf("Billing")].Cells[url]));
    }

    [Fact]
    public void SaveToExcel_WritesTheApplicationsWithPropertiesAndTheApis()
    {
        // Both files sit in the work folder, which the fixture deletes at the end.
        string apps = Path.Combine(m_app.WorkDir, "apps.xlsx"), apis = Path.Combine(m_app.WorkDir, "apis.xlsx");
        m_app.Dialogs(() => item<ToolStripItem>("toolSaveExcel").PerformClick(), dlg =>
        {
            // FormSaveExcel comes first; any other dialog is taken for the file dialog that
            // follows it.
            if (dlg is FormSaveExcel)
            {
                ((CheckBox)dlg.Controls["checkProperties"]).Checked = true;
                ((Button)dlg.Controls["buttonOK"]).PerformClick();
            }
            else
                AppFixture.ChooseFile(dlg, apps);
        });
        // With the header row, MiniExcel gives each row as a dictionary keyed by column heading.
        var rows = MiniExcel.Query(apps, useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
        Assert.Equal(SoaBrowser.AllApplications.Count, rows.Count);
        // Criticality is an add-on property, so finding it shows the properties box took effect.
        Assert.Contains(rows, r => Equals(r["Name"], "Billing") && Equals(r["Criticality"], "Medium"));

        // The APIs tab saves its grid as shown.
        m_app.Dialogs(() => item<ToolStripItem>("toolSaveSrvExcel").PerformClick(), dlg => AppFixture.ChooseFile(dlg, apis));
        // One spreadsheet row per grid row, headings excluded.
        Assert.Equal(m_app.Ui(() => item<DataGridView>("dataGridServices").Rows.Count), MiniExcel.Query(apis, useHeaderRow: true).Count());
    }

    /// <summary>
    /// A second database: the sample with Order Portal renamed to Web Shop, Invoice API to Billing
    /// API, and an add-on key that only Ledger, a later application, has.
    /// </summary>
    private string secondDatabase()
    {
        string path = Path.Combine(m_app.WorkDir, "DB", "Second.json");
        // The replacements match the sample's exact text, spacing and trailing comma included;
        // where a pattern is not found, the file is written unchanged at that spot.
        File.WriteAllText(path, File.ReadAllText(m_app.SampleDb).Replace("\"Order Portal\"", "\"Web Shop\"").Replace("\"Invoice API\"", "\"Billing API\"").Replace("\"Name\": \"TEST\"", "\"Name\": \"QA\"")
            .Replace("\"Name\": \"Ledger\",", "\"Name\": \"Ledger\", \"AddOns\": { \"Owner\": \"Finance\" },"));
        // Each call rewrites the same Second.json, so tests calling it do not pile up files.
        return path;
    }

    private void loadSample()
    {
        // Setting LastDatabase is what makes getDatabase pick the sample without a dialog.
        m_app.Ui(() => DatabaseSettings.Default.LastDatabase = m_app.SampleDb);
        Assert.True((bool)m_app.Call("getDatabase", true, false));
        // getDatabase loads the data; the views are redrawn by this separate call.
        m_app.Call("redisplayAfterReload");
    }

    /// <summary>
    /// Values that are not strings come back as null, so tests compare only text cells.
    /// </summary>
    private List<string> cells(string grid, string column) =>
        m_app.Ui(() => item<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value as string).ToList());

    [Fact]
    public void LoadDB_RedrawsEveryViewWithTheChosenDatabase()
    {
        string second = secondDatabase();
        // The domain object is kept from before the load, so the test can see what the reload did
        // to it.
        ServiceDomainEntity test = m_app.Ui(() => SoaBrowser.GetServiceDomain("TEST"));
        try
        {
            // The open dialog is answered by selecting the second file in its list and pressing
            // Open.
            m_app.Dialogs(() => item<ToolStripItem>("menuLoadDB").PerformClick(), dlg =>
            {
                ((ListBox)dlg.Controls["listDatabases"]).SelectedItem = second;
                ((Button)dlg.Controls["buttonOpen"]).PerformClick();
            });
            Assert.Contains("Web Shop", cells("dataGridApplications", "name"));
            Assert.DoesNotContain("Order Portal", cells("dataGridApplications", "name"));
            // Renamed API names show that the services grid was redrawn too, not only the
            // applications grid.
            Assert.Contains("Billing API", cells("dataGridServices", "name"));
            // A domain in both loads: the tree's view choice still shows its deployments.
            Assert.Contains(m_app.Ui(() => nodes(item<TreeView>("treeView1").Nodes).ToList()), n => n.Tag is ApplEntity { EntityRealm: Realm.Deployed });
            // A domain the new load lacks (TEST, renamed QA) keeps nothing of the earlier load.
            Assert.Empty(m_app.Ui(() => test.DeployedApplications.Concat<Entity>(test.ApiGateways).ToList()));
        }
        finally
        {
            // The menu load changed LastDatabase, so the sample is set and reloaded explicitly.
            loadSample();
        }
    }

    [Fact]
    public void PropertiesToggle_ShowsEveryAddOnKeyOfTheDatabaseForEveryApplication()
    {
        m_app.Ui(() => DatabaseSettings.Default.LastDatabase = secondDatabase());
        try
        {
            Assert.True((bool)m_app.Call("getDatabase", true, false));
            m_app.Call("redisplayAfterReload");
            // The toggle adds one column per add-on key of the database, named with an addon_
            // prefix.
            click("togglePropAppl");
            var names = cells("dataGridApplications", "name");
            Assert.Equal("Finance", cells("dataGridApplications", "addon_Owner")[names.IndexOf("Ledger")]);
            Assert.Equal("Medium", cells("dataGridApplications", "addon_Criticality")[names.IndexOf("Billing")]);
            // Billing lacks the Owner key, so its cell holds an empty string rather than no value.
            Assert.Equal("", cells("dataGridApplications", "addon_Owner")[names.IndexOf("Billing")]);
        }
        finally
        {
            loadSample();
        }
    }

    [Fact]
    public void CheckPublished_DownloadsTheNewerPublishedDatabaseAndShowsIt()
    {
        string pub = Directory.CreateDirectory(Path.Combine(m_app.WorkDir, "pub")).FullName;
        // The published copy is the second database with a later save time, so the check sees it
        // as newer than the loaded one.
        File.WriteAllText(Path.Combine(pub, "Published.json"), File.ReadAllText(secondDatabase()).Replace(Housekeeping.LastSaveTimeDate, "2026-12-01T08:00:00"));
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        // Binding to port 0 lets the system pick a free port; the listener is stopped so the
        // server can take it.
        probe.Stop();
        // The server serves the pub folder, which is where the published-database address points.
        var server = new SoaScapeWeb.Server(port, pub);
        server.Start();
        var settings = global::SoaBrowser2.Properties.Settings.Default;
        try
        {
            settings.SoaScapeWebUrl = "http://127.0.0.1:" + port + "/api";
            settings.PublishedDbUrl = "http://127.0.0.1:" + port + "/PublishedDB/Published.json";
            // The fixture turned the check off at start; it is turned on only for this test.
            settings.CheckPublishedDB = true;
            // No credentials are stored yet (the fixture's first start), so the access dialog asks
            // for them: OK on an address without "http://" is refused, then default credentials are
            // taken with the right address.
            string refused = null;
            var met = m_app.Dialogs(() => item<ToolStripItem>("menuCheckPublished").PerformClick(), dlg =>
            {
                if (dlg is not FormAccessPub)
                {
                    // Every other dialog, such as the question about the database change, is
                    // answered Yes, which also closes it.
                    dlg.DialogResult = DialogResult.Yes;
                    return;
                }
                // Searches the whole control tree of the dialog, since the named controls may sit
                // inside panels.
                Control find(string name) => AppFixture.All(dlg).First(c => c.Name == name);
                find("textWebApi").Text = "127.0.0.1:" + port + "/api";
                ((Button)find("buttonOK")).PerformClick();
                // The error label is read right after the first OK, before the address is
                // corrected.
                refused = find("labelErr").Text;
                find("textWebApi").Text = settings.SoaScapeWebUrl;
                ((RadioButton)find("radioDefaultCred")).Checked = true;
                ((Button)find("buttonOK")).PerformClick();
            });
            Assert.Equal("Address must start with \"http\"", refused);
            // The change dialog names the file and the creation time taken from the published
            // copy.
            Assert.Contains(met, m => m.text.Contains("DATABASE CHANGE") && m.text.Contains("Published.json published on SoaScapeWeb (created 2026-12-01T08:00:00)"));
            Assert.Equal("DB: Published.json", m_app.Ui(() => item<ToolStripStatusLabel>("labelDbName").Text));
            Assert.Equal("Using DB saved on: 2026-12-01T08:00:00", m_app.Ui(() => item<ToolStripLabel>("labelDateDB").Text));
            Assert.Contains("Web Shop", cells("dataGridApplications", "name"));
            // The published database is now the one loaded: a second check offers nothing.
            Assert.Empty(m_app.Dialogs(() => item<ToolStripItem>("menuCheckPublished").PerformClick()));
        }
        finally
        {
            server.Stop();
            settings.CheckPublishedDB = false;
            // Unchecks the published check as at start, then reloads the sample, which the
            // download replaced.
            loadSample();
        }
    }

    [Fact]
    public void AssetsTree_SelectsExpandsAndCondenses()
    {
        var tree = item<TreeView>("treeView1");
        TreeNode top = m_app.Ui(() => tree.Nodes[0]);
        m_app.Ui(() => tree.SelectedNode = top);
        // Selecting a node fills the detail grid with the selected entity's properties.
        Assert.True(m_app.Ui(() => item<DataGridView>("gridSelectedEntity1").Rows.Count) > 0);
        fromMenu("contextMenuAssets", tree, "assetsMenuExpandAll");
        Assert.True(m_app.Ui(() => top.Nodes.Count > 0 && top.Nodes[0].IsExpanded));
        fromMenu("contextMenuAssets", tree, "assetsMenuCondense");
        // Condense collapses the top node that Expand all had opened.
        Assert.False(m_app.Ui(() => top.IsExpanded));

        // An application's own contacts in a list, and its dependencies picture.
        TreeNode app = m_app.Ui(() => nodes(tree.Nodes).First(n => n.Tag is ApplEntity a && a.GetOwnContacts().Count > 0));
        m_app.Ui(() => tree.SelectedNode = app);
        bool listed = false;
        // The flag is OR-ed, so any filled list among the dialogs met is enough.
        m_app.Dialogs(() => fromMenu("contextMenuAssets", tree, "assetsMenuOwnContacts"), dlg => listed |= dlg is FormList && showsList(dlg));
        Assert.True(listed);
        fromMenu("contextMenuAssets", tree, "assetsMenuDependencies");
        // The dependencies picture opens modeless, which is why the click is not wrapped in
        // Dialogs and the form is looked up afterwards.
        Form picture = m_app.Ui(() => Application.OpenForms.OfType<FormGraphic2>().FirstOrDefault());
        Assert.NotNull(picture);
        // Closed here so later tests do not find it among the open forms.
        m_app.Ui(() => picture.Close());
    }

    /// <summary>
    /// Flattens a tree depth first, each node before its children, through every level.
    /// </summary>
    private static IEnumerable<TreeNode> nodes(TreeNodeCollection c) => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(nodes(n.Nodes)));

    [Fact]
    public void InterconnectionsTree_FollowsTheRealm()
    {
        click("toolRealmOutline");
        Assert.Equal("OUTLINE", m_app.Ui(() => item<ToolStripSplitButton>("toolRealm").Text));
        // The outline realm disables the domain choice, which the runtime realm enables again.
        Assert.False(m_app.Ui(() => item<ToolStripComboBox>("comboServiceDomains").Enabled));
        Assert.True(m_app.Ui(() => item<TreeView>("treeView2").Nodes.Count) > 0);
        click("toolRealmRuntime");
        Assert.Equal("RUNTIME", m_app.Ui(() => item<ToolStripSplitButton>("toolRealm").Text));
        Assert.True(m_app.Ui(() => item<ToolStripComboBox>("comboServiceDomains").Enabled));
        Assert.True(m_app.Ui(() => item<TreeView>("treeView2").Nodes.Count) > 0);
        // The layout button is used with its tab selected, as a user would see it.
        m_app.Ui(() => item<TabControl>("tabControlPortfolio").SelectedTab = item<TabPage>("tabInterconnections"));
        var met = m_app.Dialogs(() => item<Button>("buttonTree2Layout").PerformClick());
        Assert.Contains(met, m => m.form is FormConnectorSelectDlg);
    }

    [Fact]
    public void ToolsAnalyses_EachShowsItsResultList()
    {
        // Each menu runs one analysis of the loaded database.
        string[] menus = { "menuDirectConsumes", "menuUnconnectedApps", "menuUnconnectedAppVers", "menuUnconnectedAppDepls",
            "menuServicelessUncApps", "menuNonMedServices", "menuNonMedServVers", "menuNonMedDeplSrv", "menuNonMedApps",
            "menuNonMedAppVers", "menuNonMedDeplApps", "menuUnconsumedSrvOutline", "menuUnconsumedSrvVer",
            "menuUnconsumedSrvDpl", "menuAppsWithoutComp", "menuSelfConsuming" };
        foreach (string menu in menus)
        {
            var shown = new List<bool>();
            var met = m_app.Dialogs(() => item<ToolStripItem>(menu).PerformClick(), dlg => shown.Add(dlg is FormList && showsList(dlg)));
            // At least one dialog must open, and each must be a filled list; the message lists the
            // texts met so a failing menu shows what it opened.
            Assert.True(met.Count > 0 && shown.All(s => s), menu + ": " + string.Join(" | ", met.Select(m => m.text)));
        }
    }

    [Fact]
    public void ArchiMate_ExportsAllAndImportsTheExportWithAFullMatch()
    {
        string file = Path.Combine(m_app.WorkDir, "model.xml");
        // The ArchiMate window opens modeless; Dialogs only catches a modal dialog it might show
        // on opening.
        m_app.Dialogs(() => item<ToolStripItem>("menuArchi").PerformClick());
        Form archi = m_app.Ui(() => Application.OpenForms.OfType<FormArchi2>().First());
        // The window's menu items are private fields, read through reflection.
        ToolStripItem archiItem(string name) => (ToolStripItem)typeof(FormArchi2).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(archi);
        try
        {
            m_app.Dialogs(() => archiItem("menuExportXmlAll").PerformClick(), dlg => AppFixture.ChooseFile(dlg, file));
            Assert.True(File.Exists(file));
            m_app.Dialogs(() => archiItem("toolImportXml").PerformClick(), dlg => AppFixture.ChooseFile(dlg, file));
            m_app.Dialogs(() => AppFixture.All(archi).OfType<Button>().First(b => b.Name == "buttonContinue").PerformClick());
            Assert.True(ArchiMateExchange.ArchiReconciler.TallyMatchedElements() > 0);
            // Importing the file just exported must match every element: none new, none unmatched.
            Assert.Equal(0, ArchiMateExchange.ArchiReconciler.TallyNewElements() + ArchiMateExchange.ArchiReconciler.TallyUnmatchedElements());
            // Up with no representation selected wraps to the last one.
            ComboBox reps = m_app.Ui(() => AppFixture.All(archi).OfType<ComboBox>().First(c => c.Name == "comboModelExp"));
            m_app.Ui(() => { reps.SelectedIndex = -1; AppFixture.All(archi).OfType<Button>().First(b => b.Name == "btnExpUp").PerformClick(); });
            // The expected index is the last item, one less than the count.
            Assert.Equal(m_app.Ui(() => reps.Items.Count - 1), m_app.Ui(() => reps.SelectedIndex));
        }
        finally
        {
            m_app.Ui(() => archi.Close());
        }
    }

    [Fact]
    public void ArchiMate_SubsetExportTakesTheDroppedUnitsWithUndo()
    {
        string db = Path.Combine(m_app.WorkDir, "DB", "NewUnit.json");
        // A unit without applications is inserted right before the BU_SHARED entry, whose exact
        // text the replacement needs.
        File.WriteAllText(db, File.ReadAllText(m_app.SampleDb).Replace("{ \"Id\": \"BU_SHARED\"", "{ \"Id\": \"BU_NEW\", \"Name\": \"New Unit\", \"Applications\": [] }, { \"Id\": \"BU_SHARED\""));
        m_app.Ui(() => DatabaseSettings.Default.LastDatabase = db);
        // No redraw is needed: only the ArchiMate window reads the new data.
        Assert.True((bool)m_app.Call("getDatabase", true, false));
        m_app.Dialogs(() => item<ToolStripItem>("menuArchi").PerformClick());
        Form archi = m_app.Ui(() => Application.OpenForms.OfType<FormArchi2>().First());
        try
        {
            m_app.Dialogs(() => ((ToolStripItem)typeof(FormArchi2).GetField("menuExportXmlSubset", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(archi)).PerformClick());
            Form select = m_app.Ui(() => Application.OpenForms.OfType<FormAgentMultiSelect>().Single());
            TreeView tree = m_app.Ui(() => AppFixture.All(select).OfType<TreeView>().Single());
            // Looks a unit up by name across every organization; a missing name makes First throw.
            BusinessUnitEntity unit(string name) => m_app.Ui(() => SoaBrowser.AllOrganizations.SelectMany(o => o.BusinessUnits).First(b => b.Name == name));
            // Dropped as Form1's tree drags (a node) or as an agent entity.
            void drop(IDataObject data) => Assert.Empty(m_app.Dialogs(() => typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, [new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link)])));
            void undo() => m_app.Ui(() => AppFixture.All(select).OfType<Button>().First(b => b.Name == "buttonUndo").PerformClick());
            List<string> shown() => m_app.Ui(() => tree.Nodes.Cast<TreeNode>().Select(n => ((Entity)n.Tag).Name).ToList());

            var entity = new DataObject();
            entity.SetData(typeof(AgentEntity), unit("New Unit"));
            drop(entity);
            drop(new DataObject(new TreeNode { Tag = unit("Sales") }));
            drop(new DataObject(new TreeNode { Tag = unit("Logistics") }));
            undo();
            drop(new DataObject(new TreeNode { Tag = unit("Finance") }));
            undo();
            // Trace: New Unit, Sales and Logistics are dropped; undo takes Logistics; Finance is
            // dropped and undone; New Unit and Sales remain.
            Assert.Equal(["New Unit", "Sales"], shown());

            // Only a unit without applications: the export goes on to its verification.
            undo();
            // With the context option off, only the units themselves are exported.
            m_app.Ui(() => AppFixture.All(select).OfType<CheckBox>().First(c => c.Name == "checkContext").Checked = false);
            var met = m_app.Dialogs(() => AppFixture.All(select).OfType<Button>().First(b => b.Name == "buttonDoneConfirm").PerformClick());
            // After the last undo only New Unit, which has no applications, is left, so the
            // verification reports an empty selection.
            Assert.Contains(met, m => m.text.Contains("The subset selects no applications."));
        }
        finally
        {
            m_app.Ui(() => archi.Close());
            // Closes the window first, then replaces the NewUnit database with the sample.
            loadSample();
        }
    }

    [Fact]
    public void InfoAndDocumentation_ShowTheDatabaseAndThePages()
    {
        var met = m_app.Dialogs(() => item<ToolStripItem>("menuInfo").PerformClick());
        // The info dialog shows the loaded file's name and the display scaling the program
        // reports.
        Assert.Contains(met, m => m.form is FormInfo && m.text.Contains(Path.GetFileName(m_app.SampleDb)) && m.text.Contains(Program.DpiVal));

        var browser = item<Microsoft.Web.WebView2.WinForms.WebView2>("docBrowser");
        click("buttonDocStart");
        Assert.EndsWith("SoaBrowser2-NL.htm", m_app.Ui(() => browser.Source.AbsolutePath));
        // Moving to a second page gives the back and forward buttons a history to move through.
        m_app.Ui(() => browser.Source = new Uri(Path.Combine(m_app.WorkDir, "DOC", "Reconciler.htm")));
        click("buttonDocBack");
        Assert.EndsWith("SoaBrowser2-NL.htm", m_app.Ui(() => browser.Source.AbsolutePath));
        click("buttonDocFwd");
        Assert.EndsWith("Reconciler.htm", m_app.Ui(() => browser.Source.AbsolutePath));

        met = m_app.Dialogs(() => item<ToolStripItem>("menuSettingsOpen").PerformClick());
        // Only the opening of the settings form is checked.
        Assert.Contains(met, m => m.form is FormSettings);
    }

    [Fact]
    public void LoadDB_BrokenFileTakesTheFailurePathAndCancelKeepsTheDatabase()
    {
        string broken = Path.Combine(m_app.WorkDir, "DB", "broken.json");
        // Not valid JSON, so the load must fail.
        File.WriteAllText(broken, "{ not a database");
        try
        {
            // The broken file is reported and the load fails.
            m_app.Ui(() => DatabaseSettings.Default.LastDatabase = broken);
            bool ok = true;
            // The call runs inside Dialogs so the error message box is caught and closed.
            var met = m_app.Dialogs(() => ok = (bool)m_app.Call("getDatabase", true, false));
            Assert.False(ok);
            Assert.Contains(met, m => m.text.Contains("broken.json"));

            // Load DB always asks; cancelling it leaves no database picked.
            met = m_app.Dialogs(() => ok = (bool)m_app.Call("getDatabase", false, false));
            // With false as first argument the open dialog is shown even though LastDatabase is
            // set; Dialogs closes it, which cancels.
            Assert.False(ok);
            // The dialog offers the broken file, since it is still the last database.
            Assert.Contains(met, m => m.form is FormOpenDB && m.text.Contains("broken.json"));
        }
        finally
        {
            loadSample();
        }
    }

    [Fact]
    public void OpenDB_ChoosingMovesTheLastDatabaseToTheTopOfThePreviousOnes()
    {
        string dir = Path.Combine(m_app.WorkDir, "dbs");
        Directory.CreateDirectory(dir);
        string a = Path.Combine(dir, "a.json"), b = Path.Combine(dir, "b.json"), gone = Path.Combine(dir, "gone.json");
        File.WriteAllText(a, "{}");
        File.WriteAllText(b, "{}");
        m_app.Ui(() =>
        {
            // Arguments: a as the last database, gone and b as the previous ones, dir as the
            // folder.
            using var dlg = new FormOpenDB(a, new System.Collections.Specialized.StringCollection { gone, b }, dir);
            // Files that no longer exist are not offered, and each file once, the last one first.
            Assert.Equal(new object[] { a, b }, ((ListBox)dlg.Controls["listDatabases"]).Items.Cast<object>().ToArray());
            typeof(FormOpenDB).GetMethod("choose", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dlg, new object[] { b });
            Assert.Equal(b, dlg.SelectedFile);
            Assert.Equal(b, dlg.LastDatabase);
            // Choosing b makes it the last database; a moves to the top of the previous ones, and
            // gone stays listed there though it is not offered.
            Assert.Equal(new[] { a, gone }, dlg.PreviousDatabases.Cast<string>().ToArray());
        });
    }
}

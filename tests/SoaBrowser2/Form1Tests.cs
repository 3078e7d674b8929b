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
    private readonly AppFixture m_app;

    public Form1Tests(AppFixture app) => m_app = app;

    private T item<T>(string name) where T : class => m_app.Field<T>(name);

    private void click(string name) => m_app.Ui(() => item<ToolStripItem>(name).PerformClick());

    /// <summary>
    /// Clicks an item of a context menu as if the menu had been opened on source (Mono keeps the
    /// menu's source control in a field that only a right click sets).
    /// </summary>
    private void fromMenu(string menu, Control source, string itemName) => m_app.Ui(() =>
    {
        var cms = item<ContextMenuStrip>(menu);
        typeof(ContextMenuStrip).GetField("source_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(cms, source);
        item<ToolStripItem>(itemName).PerformClick();
    });

    private static bool showsList(Form dlg) =>
        AppFixture.All(dlg).OfType<ListBox>().Any(l => l.Items.Count > 0) || AppFixture.All(dlg).OfType<DataGridView>().Any(g => g.Rows.Count > 0);

    [Fact]
    public void Start_FillsTheWorkFolderAndLoadsTheSampleDatabase()
    {
        Assert.True(Directory.GetFiles(Path.Combine(m_app.WorkDir, "web")).Length >= 5);
        Assert.True(File.Exists(Path.Combine(m_app.WorkDir, "DOC", "SoaBrowser2-NL.htm")));
        Assert.True(Directory.Exists(Path.Combine(m_app.WorkDir, "LOG")) && Directory.Exists(Path.Combine(m_app.WorkDir, "SpecialReports")));
        Assert.Equal("DB: " + Path.GetFileName(m_app.SampleDb), m_app.Ui(() => item<ToolStripStatusLabel>("labelDbName").Text));
        Assert.Equal("Using DB saved on: " + Housekeeping.LastSaveTimeDate, m_app.Ui(() => item<ToolStripLabel>("labelDateDB").Text));
    }

    [Fact]
    public void Grids_ShowThePortfolioAndRefresh()
    {
        var apps = item<DataGridView>("dataGridApplications");
        int rows = m_app.Ui(() => apps.Rows.Count);
        Assert.True(rows > 0);
        m_app.Ui(() => item<CheckBox>("checkNewLineApps").Checked = true);
        click("buttonRefresh3");
        Assert.Equal(rows, m_app.Ui(() => apps.Rows.Count));
        click("buttonRefresh6");
        Assert.True(m_app.Ui(() => item<DataGridView>("dataGridServices").Rows.Count) > 0);
        Assert.True(m_app.Ui(() => item<DataGridView>("dataGridApplVersions").Rows.Count) > 0);
        Assert.True(m_app.Ui(() => item<DataGridView>("dataGridComposites").Rows.Count) > 0);
        // The column filter found its button on the grid's tab and wrote the filter state on it.
        Assert.DoesNotContain("GridColumns", m_app.Ui(() => item<ToolStripButton>("buttonGridColumnsApps").Text));
    }

    [Fact]
    public void SaveToExcel_WritesTheApplicationsWithAndWithoutPropertiesAndTheApis()
    {
        string plain = Path.Combine(m_app.WorkDir, "apps.xlsx"), withProps = Path.Combine(m_app.WorkDir, "appsP.xlsx");
        var apps = SoaBrowser.AllApplications.ConvertAll(a => (ComponentEntity)a);
        Assert.True((bool)m_app.Call("doSaveExcel", apps, false, plain, false));
        Assert.True((bool)m_app.Call("doSaveExcel", apps, true, withProps, true));
        var rows = MiniExcel.Query(plain, useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
        Assert.Equal(apps.Count, rows.Count);
        Assert.Contains(rows, r => Equals(r["Name"], apps[0].Name));
        int propColumns = MiniExcel.Query(withProps, useHeaderRow: true).Cast<IDictionary<string, object>>().First().Count;
        Assert.True(propColumns > rows[0].Count);
        // The APIs tab saves its grid as shown.
        string apis = Path.Combine(m_app.WorkDir, "apis.xlsx");
        click("buttonRefresh6");
        var grid = item<DataGridView>("dataGridServices");
        Assert.True(m_app.Ui(() => new UtilExcel().SaveGrid(apis, grid, out _)));
        Assert.Equal(m_app.Ui(() => grid.Rows.Count), MiniExcel.Query(apis, useHeaderRow: true).Count());
    }

    [Fact]
    public void AssetsTree_SelectsExpandsAndCondenses()
    {
        var tree = item<TreeView>("treeView1");
        TreeNode top = m_app.Ui(() => tree.Nodes[0]);
        m_app.Ui(() => tree.SelectedNode = top);
        Assert.True(m_app.Ui(() => item<DataGridView>("gridSelectedEntity1").Rows.Count) > 0);
        fromMenu("contextMenuAssets", tree, "assetsMenuExpandAll");
        Assert.True(m_app.Ui(() => top.Nodes.Count > 0 && top.Nodes[0].IsExpanded));
        fromMenu("contextMenuAssets", tree, "assetsMenuCondense");
        Assert.False(m_app.Ui(() => top.IsExpanded));

        // An application's own contacts in a list, and its dependencies picture.
        TreeNode app = m_app.Ui(() => nodes(tree.Nodes).First(n => n.Tag is ApplEntity a && a.GetOwnContacts().Count > 0));
        m_app.Ui(() => tree.SelectedNode = app);
        bool listed = false;
        m_app.Dialogs(() => fromMenu("contextMenuAssets", tree, "assetsMenuOwnContacts"), dlg => listed |= dlg is FormList && showsList(dlg));
        Assert.True(listed);
        fromMenu("contextMenuAssets", tree, "assetsMenuDependencies");
        Form picture = m_app.Ui(() => Application.OpenForms.OfType<FormGraphic2>().FirstOrDefault());
        Assert.NotNull(picture);
        m_app.Ui(() => picture.Close());
    }

    private static IEnumerable<TreeNode> nodes(TreeNodeCollection c) => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(nodes(n.Nodes)));

    [Fact]
    public void InterconnectionsTree_FollowsTheRealm()
    {
        click("toolRealmOutline");
        Assert.Equal("OUTLINE", m_app.Ui(() => item<ToolStripSplitButton>("toolRealm").Text));
        Assert.False(m_app.Ui(() => item<ToolStripComboBox>("comboServiceDomains").Enabled));
        Assert.True(m_app.Ui(() => item<TreeView>("treeView2").Nodes.Count) > 0);
        click("toolRealmRuntime");
        Assert.Equal("RUNTIME", m_app.Ui(() => item<ToolStripSplitButton>("toolRealm").Text));
        Assert.True(m_app.Ui(() => item<ToolStripComboBox>("comboServiceDomains").Enabled));
        Assert.True(m_app.Ui(() => item<TreeView>("treeView2").Nodes.Count) > 0);
        m_app.Ui(() => item<TabControl>("tabControlPortfolio").SelectedTab = item<TabPage>("tabInterconnections"));
        var met = m_app.Dialogs(() => item<Button>("buttonTree2Layout").PerformClick());
        Assert.Contains(met, m => m.form is FormConnectorSelectDlg);
    }

    [Fact]
    public void ToolsAnalyses_EachShowsItsResultList()
    {
        string[] menus = { "menuDirectConsumes", "menuUnconnectedApps", "menuUnconnectedAppVers", "menuUnconnectedAppDepls",
            "menuServicelessUncApps", "menuNonMedServices", "menuNonMedServVers", "menuNonMedDeplSrv", "menuNonMedApps",
            "menuNonMedAppVers", "menuNonMedDeplApps", "menuUnconsumedSrvOutline", "menuUnconsumedSrvVer",
            "menuUnconsumedSrvDpl", "menuAppsWithoutComp", "menuSelfConsuming" };
        foreach (string menu in menus)
        {
            var shown = new List<bool>();
            var met = m_app.Dialogs(() => item<ToolStripItem>(menu).PerformClick(), dlg => shown.Add(dlg is FormList && showsList(dlg)));
            Assert.True(met.Count > 0 && shown.All(s => s), menu + ": " + string.Join(" | ", met.Select(m => m.text)));
        }
    }

    [Fact]
    public void ArchiMate_OpensFromTheSoaScapeMenu()
    {
        // The menu tags became the form types they open.
        Assert.Equal(typeof(Form1), m_app.Ui(() => item<ToolStripMenuItem>("menuMaster").Tag));
        Assert.Equal(typeof(FormArchi2), m_app.Ui(() => item<ToolStripMenuItem>("menuArchi").Tag));
        m_app.Dialogs(() => item<ToolStripItem>("menuArchi").PerformClick());
        Form archi = m_app.Ui(() => Application.OpenForms.OfType<FormArchi2>().FirstOrDefault());
        Assert.NotNull(archi);
        m_app.Ui(() => archi.Close());
    }

    [Fact]
    public void InfoAndDocumentation_ShowTheDatabaseAndThePages()
    {
        var met = m_app.Dialogs(() => item<ToolStripItem>("menuInfo").PerformClick());
        Assert.Contains(met, m => m.form is FormInfo && m.text.Contains(Path.GetFileName(m_app.SampleDb)) && m.text.Contains(Program.DpiVal));

        var browser = item<Microsoft.Web.WebView2.WinForms.WebView2>("docBrowser");
        click("buttonDocStart");
        Assert.EndsWith("SoaBrowser2-NL.htm", m_app.Ui(() => browser.Source.AbsolutePath));
        m_app.Ui(() => browser.Source = new Uri(Path.Combine(m_app.WorkDir, "DOC", "Reconciler.htm")));
        click("buttonDocBack");
        Assert.EndsWith("SoaBrowser2-NL.htm", m_app.Ui(() => browser.Source.AbsolutePath));
        click("buttonDocFwd");
        Assert.EndsWith("Reconciler.htm", m_app.Ui(() => browser.Source.AbsolutePath));

        met = m_app.Dialogs(() => item<ToolStripItem>("menuSettingsOpen").PerformClick());
        Assert.Contains(met, m => m.form is FormSettings);
    }

    [Fact]
    public void LoadDB_BrokenFileTakesTheFailurePathAndCancelKeepsTheDatabase()
    {
        string broken = Path.Combine(m_app.WorkDir, "DB", "broken.json");
        File.WriteAllText(broken, "{ not a database");
        try
        {
            // The broken file is reported and the load fails.
            m_app.Ui(() => DatabaseSettings.Default.LastDatabase = broken);
            bool ok = true;
            var met = m_app.Dialogs(() => ok = (bool)m_app.Call("getDatabase", true, false));
            Assert.False(ok);
            Assert.Contains(met, m => m.text.Contains("broken.json"));

            // Load DB always asks; cancelling it leaves no database picked.
            met = m_app.Dialogs(() => ok = (bool)m_app.Call("getDatabase", false, false));
            Assert.False(ok);
            Assert.Contains(met, m => m.form is FormOpenDB && m.text.Contains("broken.json"));
        }
        finally
        {
            m_app.Ui(() => DatabaseSettings.Default.LastDatabase = m_app.SampleDb);
            Assert.True((bool)m_app.Call("getDatabase", true, false));
            m_app.Call("redisplayAll");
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
            using var dlg = new FormOpenDB(a, new System.Collections.Specialized.StringCollection { gone, b }, dir);
            // Files that no longer exist are not offered, and each file once, the last one first.
            Assert.Equal(new object[] { a, b }, ((ListBox)dlg.Controls["listDatabases"]).Items.Cast<object>().ToArray());
            typeof(FormOpenDB).GetMethod("choose", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dlg, new object[] { b });
            Assert.Equal(b, dlg.SelectedFile);
            Assert.Equal(b, dlg.LastDatabase);
            Assert.Equal(new[] { a, gone }, dlg.PreviousDatabases.Cast<string>().ToArray());
        });
    }
}

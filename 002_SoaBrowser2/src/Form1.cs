/*
 * Form1 is the main browser window: it keeps the SoaScape authentication entries and several
 * per-user layout and tree-choice values in HiddenSettings, and refills its grids and trees from
 * the loaded SoaScapeLib.SoaBrowser data. Authentication lives in m_authentications, keyed by
 * name. getAuthParamsFromSettings rebuilds that dictionary from the stored base64 strings, and
 * setAuthParams replaces the default entry and then writes the whole dictionary back through
 * saveAuthParameters. The redisplay methods do nothing until the browser data is loaded. Then they
 * fill a grid or tree and reapply column filtering or display choices, and they detach change
 * handlers so that filling the controls does not start another redisplay.
 */
namespace SoaBrowser2;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.Versioning;
using System.Timers;
using System.Windows.Forms;
using InstallUtil;
using Microsoft.Web.WebView2.WinForms;
using SDEF;
using SoaGui;
using SoaScapeLib;
using Timer = System.Timers.Timer;

[SupportedOSPlatform("windows")]
public partial class Form1 : FormMaster
{
    private bool m_activated = false;
    private const string DEF_AUTH_NAME = "default";

    public override BaseSettings UserSettings { get; } = new SettingsX();

    /// <summary>
    /// The authentication currently in use. In the code shown, only setAuthParams assigns it,
    /// together with the default dictionary entry.
    /// </summary>
    private SoaScapeAuth m_authentication;
    private TabPage m_redisplayRequestingTab;
    private int m_docWidth = 1500;

    /// <summary>
    /// Starts with a single entry under DEF_AUTH_NAME. getAuthParamsFromSettings replaces the whole
    /// dictionary rather than merging into it.
    /// </summary>
    private Dictionary<string, SoaScapeAuth> m_authentications = new()
        { { DEF_AUTH_NAME, new SoaScapeAuth(DEF_AUTH_NAME) } };

    private IContainer components;
    private ToolStrip toolStrip1;
    private ToolStripButton toolSaveExcel;
    private ToolStripDropDownButton menuSettings;
    private ToolStripMenuItem menuInfo;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel labelDbName;
    private ToolStripStatusLabel statusLabel;
    private ToolStripStatusLabel labelWarning;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripSeparator toolStripSeparator3;
    private ContextMenuStrip contextMenuApplications;
    private SplitContainer splitContainer1;
    private TabControl tabControlPortfolio;
    private TabPage tabApplications;
    private DataGridView dataGridApplications;
    private TabPage tabApplVersions;
    private DataGridView dataGridApplVersions;
    private TabPage tabHints;
    private TabControl tabControlDisplay;
    private TabPage tabPageOutput;
    private TextBox textOutput;
    private TabPage tabTree;
    private ImageList imageList1;
    private SplitContainer splitContainer2;
    private ContextMenuStrip contextMenuAssets;
    private ToolStripMenuItem assetsMenuExpandAll;
    private DataGridView gridSelectedEntity1;
    private Panel panel2;
    private TreeView treeView1;
    private Panel panel1;
    private ToolStripStatusLabel toolStripSpacer;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private ToolStripMenuItem menuSelectApps;
    private ToolStripMenuItem menuSelectUndeployed;
    private ToolStripMenuItem assetsMenuShowContacts;
    private ToolStripMenuItem assetsMenuPopupContacts;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem assetsMenuOwnContacts;
    private ToolStripMenuItem assetsMenuConsumersContacts;
    private ToolStripButton toolArchimate;
    private ToolStripMenuItem menuSelectOtherSource;
    private ToolStripMenuItem assetsMenuCondense;
    private ToolStripMenuItem menuDependencies;
    private ToolStripMenuItem assetsMenuDependencies;
    private ToolStripDropDownButton menuTools;
    private ToolStripMenuItem menuDesignConsumers;
    private ToolStripMenuItem menuDirectConsumes;
    private ToolStripMenuItem menuUnconnected;
    private ToolStripMenuItem menuServicelessUncApps;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripMenuItem menuUnconnectedApps;
    private ToolStripMenuItem menuUnconnectedAppVers;
    private ToolStripMenuItem menuUnconnectedAppDepls;
    private ToolStripMenuItem menuFindAppl;
    private ToolStripMenuItem menuDeselectApps;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem assetsMenuSearch;
    private ToolStripMenuItem assetsMenuClearRes;
    private ContextMenuStrip contextMenuFindOnly;
    private ToolStripMenuItem findToolStripMenuItem;
    private ToolStripMenuItem deselectAllsearchResultsToolStripMenuItem;
    private TabPage tabComposites;
    private DataGridView dataGridComposites;
    private ToolStrip toolStrip2;
    private ToolStripButton togglePropComp;
    private ImageList imgListToggle;
    private ToolStrip toolStrip3;
    private ToolStripButton togglePropAppl;
    private ToolStripMenuItem menuAppsWithoutComp;
    private ToolStripMenuItem menuUnconsumedServices;
    private ToolStripMenuItem menuUnconsumedSrvOutline;
    private ToolStripMenuItem menuUnconsumedSrvVer;
    private ToolStripMenuItem menuUnconsumedSrvDpl;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripMenuItem menuSelfConsuming;
    private ToolStripMenuItem assetsMenuSelectAgents;
    private ToolStripMenuItem menuNonMediated;
    private ToolStripMenuItem menuNonMedServices;
    private ToolStripMenuItem menuNonMedServVers;
    private ToolStripMenuItem menuNonMedDeplSrv;
    private ToolStripMenuItem menuNonMedApps;
    private ToolStripMenuItem menuNonMedAppVers;
    private ToolStripMenuItem menuNonMedDeplApps;
    private ToolStripLabel labelLogo;
    private ToolStripLabel labelBrowser;
    private ToolStripMenuItem menuSettingsOpen;
    private ToolStripMenuItem menuLoadDB;
    private ToolStripDropDownButton soascapeButton;
    private ToolStripMenuItem menuMaster;
    private ToolStripMenuItem menuArchi;
    private CheckBox checkNewLineApps;
    private ToolStripLabel labelDateDB;
    private ToolStrip toolStrip4;
    private ToolStripComboBox comboViewOptions;
    private ToolStripButton buttonTree1Layout;
    private ToolStripButton buttonRefresh;
    private TabPage tabInterconnections;
    private SplitContainer splitContainer3;
    private TreeView treeView2;
    private Panel panel5;
    private Button buttonTree2Layout;
    private ComboBox comboDisplayChoice;
    private Label labelInterconnectionsDisplay;
    private ToolStrip toolStrip5;
    protected ToolStripSplitButton toolRealm;
    protected ToolStripMenuItem toolRealmOutline;
    private ToolStripMenuItem toolRealmReal;
    protected ToolStripMenuItem toolRealmRuntime;
    protected ToolStripComboBox comboServiceDomains;
    private DataGridView gridSelectedEntity2;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private ToolStripMenuItem menuSoaScapeWeb;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem menuCheckPublished;
    private ToolStrip toolStrip6;
    private WebView2 docBrowser;
    private Panel panelDocRight;
    private Panel panelDocLeft;
    private ToolStripButton buttonDocWider;
    private ToolStripButton buttonDocNarrower;
    private ToolStripButton buttonDocStart;
    private ToolStripButton buttonDocFwd;
    private ToolStripButton buttonDocBack;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripButton buttonRefresh3;
    private ToolStripButton buttonGridColumnsApps;
    private ToolStrip toolStrip7;
    private ToolStripButton buttonRefresh4;
    private ToolStripLabel toolStripLabel2;
    private ToolStripLabel toolStripLabel3;
    private ToolStripButton buttonGridColumnsVers;
    private ToolStripLabel toolStripLabel1;
    private ToolStripButton buttonRefresh5;
    private ToolStripButton buttonGridColumnsComps;
    private TabPage tabApis;
    private DataGridView dataGridServices;
    private CheckBox checkNewLineS;
    private ToolStrip toolStrip8;
    private ToolStripButton toolSaveSrvExcel;
    private ToolStripButton buttonRefresh6;
    private ToolStripButton buttonGridColumnsApis;

    /// <summary>
    /// Hidden from designer serialization, so the forms designer never writes this constant
    /// override into InitializeComponent.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool RequiresServiceDomains => true;

    public override bool RequiresRegistryAccess => false;
    public override bool RequiresRegistryLoaded => true;

    /// <summary>
    /// The Archi properties only read and write ArchiSettings.Default in memory. SaveArchiSettings
    /// is what calls Save to persist them.
    /// </summary>
    public override string ArchiExportDir
    {
        get => ArchiSettings.Default.ArchiExportDir;
        set => ArchiSettings.Default.ArchiExportDir = value;
    }

    public override string ArchiCsvExportPrefix
    {
        get => ArchiSettings.Default.ArchiCsvExportPrefix;
        set => ArchiSettings.Default.ArchiCsvExportPrefix = value;
    }

    public override string ArchiExchangeDomain
    {
        get => ArchiSettings.Default.ArchiExchangeDomain;
        set => ArchiSettings.Default.ArchiExchangeDomain = value;
    }

    public override bool ArchiHints
    {
        get => ArchiSettings.Default.ArchiHints;
        set => ArchiSettings.Default.ArchiHints = value;
    }

    public override void SaveArchiSettings() => ArchiSettings.Default.Save();

    public override bool IsNetworkDeployed()
    {
        return ClickOnceUtil.IsNetworkDeployedEx();
    }


    /// <summary>
    /// The entry given here always goes under the default key, whatever its own Name is. The full
    /// dictionary is then re-serialized, so any other entries are written out again too.
    /// </summary>
    private void setAuthParams(SoaScapeAuth authParams)
    {
        m_authentications[DEF_AUTH_NAME] = authParams;
        m_authentication = authParams;
        saveAuthParameters();
    }

    /// <summary>
    /// Only names in envs are accepted, and envs holds only the default name. Example: stored
    /// entries named "default" and "test" keep "default" and discard "test". A list with exactly
    /// one string named "prod" is stored under the "default" key but keeps its own Name.
    /// </summary>
    private void getAuthParamsFromSettings()
    {
        StringCollection authList = HiddenSettings.Default.Authentications;
        m_authentications = new();

        // A missing or empty stored list leaves only the default entry, added here because this
        // return skips the fill-in loop below.
        if (authList == null || authList.Count == 0)
        {
            OutputLog.LOG("No authentication parameters in User Settings", OutputLog.LOG_TYPE.WARNING);
            m_authentications.Add(DEF_AUTH_NAME, new SoaScapeAuth(DEF_AUTH_NAME));
            return;
        }

        // The list of accepted names. The closing loop also uses it to guarantee that each
        // accepted name ends up with an entry.
        List<string> envs = new() { DEF_AUTH_NAME };

        if (authList is { Count: > 0 })
        {
            foreach (string s in authList)
            {
                // Blank strings are skipped but still count in authList.Count. So one real entry
                // plus one blank has a count of 2, and a non-default name in it is then discarded
                // rather than mapped to default.
                if (string.IsNullOrWhiteSpace(s))
                    continue;

                SoaScapeAuth auth = SoaScapeAuth.FromBase64Json(s, out bool ok);
                if (!ok)
                    OutputLog.LOG("Could not get previous authentication parameters "
                                   + (auth != null ? auth.GetLastError() : ""),
                        OutputLog.LOG_TYPE.WARNING);
                if (envs.Contains(auth.Name))
                {
                    // The indexer assignment means that if several stored strings carry the same
                    // accepted name, the last one wins.
                    m_authentications[auth.Name] = auth;
                }
                else if (authList.Count == 1)
                {
                    m_authentications[DEF_AUTH_NAME] = auth;
                }
                else
                {
                    OutputLog.LOG("Authentication parameters discarded: " + auth.DisplayString(">"),
                        OutputLog.LOG_TYPE.WARNING);
                }
            }
        }

        // Fills in a fresh SoaScapeAuth for any accepted name that no stored string supplied, so
        // the default key is always present afterwards.
        foreach (string env in envs)
        {
            if (!m_authentications.ContainsKey(env))
            {
                m_authentications.Add(env, new SoaScapeAuth(env));
            }
        }
    }

    /// <summary>
    /// Builds a new collection from every dictionary value, in dictionary order, and replaces the
    /// stored list wholesale. Errors are logged and not rethrown, so callers such as setAuthParams
    /// carry on even when nothing was saved.
    /// </summary>
    private void saveAuthParameters()
    {
        try
        {
            StringCollection authList = new();
            foreach (KeyValuePair<string, SoaScapeAuth> kv in m_authentications)
            {
                string s = kv.Value.Serialize();
                authList.Add(s);
            }

            HiddenSettings.Default.Authentications = authList;
            HiddenSettings.Default.Save();
        }
        catch (Exception ex)
        {
            OutputLog.PROCESS_EXCEPTION("Error saving Authentication parameters", ex, false);
        }
    }

    /// <summary>
    /// INTERCONNECTIONS selects the interconnections tab and switches the domain combo only when
    /// the requested domain differs from the current one. Every other realm selects the assets tree
    /// tab. Highlighting always targets treeView1, whichever tab was chosen.
    /// </summary>
    public override void EnforceTree(Realm realm, ServiceDomainEntity dom = null, List<Entity> bucket = null,
        string searchCaption = "")
    {
        if (realm == Realm.INTERCONNECTIONS)
        {
            tabControlPortfolio.SelectedTab = tabInterconnections;
            if (dom != null && dom != getCurrentDomain())
                ForceDomainToShow(dom);
        }
        else
        {
            tabControlPortfolio.SelectedTab = tabTree;
        }

        // With a null or empty bucket only the tab switch happens. Otherwise old highlights are
        // cleared first, so only the bucket's entities stay marked before the find-browse dialog
        // opens with searchCaption.
        if (bucket != null && bucket.Count > 0)
        {
            FsB.ClearHighlight(treeView1);
            FsB.HightlightEntities(bucket, treeView1, true, true, false);
            FsB.DoMenuFindBrowse(treeView1, this, searchCaption);
        }
    }


    /// <summary>
    /// These static accessors wrap HiddenSettings directly. The savers assign a value and call
    /// Save, logging any exception instead of throwing it.
    /// </summary>
    public static StringCollection GetFormsLayouts() => HiddenSettings.Default.FormsLayout;

    public static void SaveFormsLayouts(StringCollection layouts)
    {
        try
        {
            HiddenSettings.Default.FormsLayout = layouts;
            HiddenSettings.Default.Save();
        }
        catch (Exception ex)
        {
            OutputLog.PROCESS_EXCEPTION($"Error saving Forms layouts", ex, false);
        }
    }


    public static StringCollection GetTreeDisplayChoices() => HiddenSettings.Default.TreeDisplayChoices;

    public static bool GetSaveOnSelectionChange() => HiddenSettings.Default.SaveOnSelectionChange;


    public static void SaveTreeDisplayChoices(StringCollection treeDisplayChoices)
    {
        try
        {
            HiddenSettings.Default.TreeDisplayChoices = treeDisplayChoices;
            HiddenSettings.Default.Save();
        }
        catch (Exception ex)
        {
            OutputLog.PROCESS_EXCEPTION("Error saving Tree Display Choices", ex, false);
        }
    }

    /// <summary>
    /// Unlike the other savers here, this one has no try/catch, so an exception from Save reaches
    /// the caller.
    /// </summary>
    public static void SaveSaveOnSelectionChange(bool saveAlways)
    {
        HiddenSettings.Default.SaveOnSelectionChange = saveAlways;
        HiddenSettings.Default.Save();
    }

    public static string GetLastUsedTreeChoice() => HiddenSettings.Default.LastUsed;

    public static void SaveLastUsedTreeChoice(string lastUsed)
    {
        try
        {
            HiddenSettings.Default.LastUsed = lastUsed;
            HiddenSettings.Default.Save();
        }
        catch (Exception ex)
        {
            OutputLog.PROCESS_EXCEPTION("Error saving Tree Display Choices", ex, false);
        }
    }

    public Form1()
    {
        InitializeComponent();

        // Set after InitializeComponent, so it overrides any font the designer code assigned to
        // the form.
        Font = new Font("Segoe UI", 9F);
    }


    /// <summary>
    /// Clones the SoaScape drop-down entries into another form's button and wires each clone to
    /// handler. With removeFirst false the clones are appended to the items already there.
    /// </summary>
    public override void CopySoaScapeMenuItems(Form destinationForm, ToolStripDropDownButton targetButton,
        EventHandler handler, bool removeFirst = true)
    {
        if (removeFirst)
            targetButton.DropDownItems.Clear();
        foreach (ToolStripItem menuItem in soascapeButton.DropDownItems)
        {
            // An exact type comparison, so separators and any ToolStripMenuItem subclasses are
            // skipped.
            if (menuItem.GetType() != typeof(ToolStripMenuItem))
                continue;

            // Items whose Tag holds the destination form's own type are left out, so a form is not
            // offered a menu entry for itself.
            if (destinationForm.GetType() == menuItem.Tag as Type)
                continue;

            ToolStripMenuItem item = menuItem as ToolStripMenuItem;
            targetButton.DropDownItems.Add(FsB.CloneMenuItem(item, handler));
        }
    }


    /// <summary>
    /// Every message goes to the output text box. The status label shows it only when warning is
    /// true and is cleared otherwise, so a normal message also removes an earlier warning.
    /// </summary>
    private void showInOutput(string text, bool warning = false)
    {
        textOutput.AppendText(text);
        textOutput.AppendText(Environment.NewLine);
        if (warning)
            statusLabel.Text = text;
        else
            statusLabel.Text = "";
    }

    private void clearWarningLabel() =>
        statusLabel.Text = "";


    /// <summary>
    /// The combo is synced first without raising its change event, so the tree is drawn once, here,
    /// and not again by the handler.
    /// </summary>
    private void redisplayAssetsTree()
    {
        AssetTreeDisplayChoice dc = AssetTreeDisplayChoice.GetCurrentChoice();

        updateComboViewOptionsWithoutEvent(dc);
        DisplayAssetTree(treeView1, dc, false, true);
    }

    /// <summary>
    /// A domain is looked up only for the INTERCONNECTIONS realm, and every other realm passes
    /// null. The realm comes from the split button's current text.
    /// </summary>
    private void redisplayInterconnectionsTree()
    {
        Realm realm = getRealm(toolRealm.Text);
        ServiceDomainEntity currDomain = realm == Realm.INTERCONNECTIONS
            ? getCurrentDomain()
            : null;
        DisplayInterconnectionsTree(treeView2,
            ConnectorDisplayChoice.LastUsed, realm, currDomain);
    }

    /// <summary>
    /// The combo's selected item is cast to string, so the combo is expected to hold domain names.
    /// </summary>
    protected ServiceDomainEntity getCurrentDomain() =>
        SoaScapeLib.SoaBrowser.GetServiceDomain((string)comboServiceDomains.SelectedItem);


    /// <summary>
    /// The handler is detached around the assignment because setting SelectedItem raises
    /// SelectedIndexChanged, which would otherwise redisplay the tree a second time.
    /// </summary>
    private void updateComboViewOptionsWithoutEvent(AssetTreeDisplayChoice dc)
    {
        comboViewOptions.SelectedIndexChanged -= comboViewOptions_SelectedIndexChanged;
        comboViewOptions.SelectedItem = dc;
        comboViewOptions.SelectedIndexChanged += comboViewOptions_SelectedIndexChanged;
    }

    /// <summary>
    /// Does nothing before the browser data is loaded. Filtering is reapplied after refilling,
    /// because the refill replaces the rows that were filtered.
    /// </summary>
    private void redisplayApplGrid()
    {
        if (!SoaScapeLib.SoaBrowser.IsLoaded())
            return;

        List<Entity> appls = getApplications();
        UtilGrid.RedisplayGridVerbose(dataGridApplications, appls, checkNewLineApps.Checked);
        ReApplyColumnsFiltering(dataGridApplications);
    }


    private void redisplayCompositeGrid()
    {
        if (!SoaScapeLib.SoaBrowser.IsLoaded())
            return;

        // OrderBy on a bool puts the false values first, so non-redundant composites come before
        // redundant ones. OrderBy is stable, so each group keeps the order of AllComposites.
        List<CompositeApplEntity> comps = SoaScapeLib
            .SoaBrowser.AllComposites.OrderBy(c => c.IsRedundant).ToList();

        // With no composites the user is informed and the grid keeps its previous contents.
        if (comps.Count == 0)
        {
            FsB.INFORM("No Composite Applications found", null, this);
            return;
        }

        UtilGrid.RedisplayGridVerbose(dataGridComposites, comps.Cast<Entity>().ToList(), checkNewLineS.Checked);
        ReApplyColumnsFiltering(dataGridComposites);
    }

    /// <summary>
    /// Fills the application versions grid row by row, highlighting each row as it is added. Any
    /// exception, for example from indexing versions[0] when the list is empty, is logged, and the
    /// finally block still completes the load and restores the cursor.
    /// </summary>
    private void redisplayApplVerGrid(bool extended = true)
    {
        if (!SoaScapeLib.SoaBrowser.IsLoaded())
            return;

        try
        {
            Cursor.Current = Cursors.WaitCursor;
            // The change handler is detached during filling so populating cells does not fire edit
            // events; finally always reattaches it, so it is detached before anything can throw.
            dataGridApplVersions.CellValueChanged -= dataGrid_CellValueChanged;
            List<ApplEntity> versions = getApplVersions(extended);

            // The column set is taken from the first version and reused for every row, so all rows
            // share one header layout.
            List<GridEntry> headers = versions[0].GetGridFieldsDeplVers(false, checkNewLineApps.Checked);

            // The width share uses integer division. Example: 8 headers give 100 / 8 = 12 percent
            // each, so the columns do not add up to exactly 100. Zero headers would throw
            // DivideByZeroException, which the catch logs.
            int percent = 100 / headers.Count;
            UtilGrid.PrepareGridForLoad(dataGridApplVersions, versions.Count, headers, percent);
            DataGridViewRow lastRow =
                UtilGrid.PopulateGridRow(dataGridApplVersions, versions[0], 0, headers);
            HighlightVerGridRow(versions[0], lastRow);
            for (int n = 1; n < versions.Count; n++)
            {
                versions[n].GetGridFieldsDeplVers(false, checkNewLineApps.Checked);
                lastRow = UtilGrid.PopulateGridRow(dataGridApplVersions, versions[n], n, headers);
                HighlightVerGridRow(versions[n], lastRow);
            }

            ReApplyColumnsFiltering(dataGridApplVersions);
        }
        catch (Exception ex)
        {
            OutputLog.PROCESS_EXCEPTION("Grid", ex, false);
        }
        finally
        {
            // Runs even after a failure, so the grid always leaves load mode and the change
            // handler is reattached exactly once.
            UtilGrid.GridLoadCompleted(dataGridApplVersions);
            dataGridApplVersions.CellValueChanged += dataGrid_CellValueChanged;
            Cursor.Current = Cursors.Default;
        }
    }

    private void redisplayServiceGrid()
    {
        List<Entity> services = getServices();
        UtilGrid.RedisplayGridVerbose(dataGridServices, services, checkNewLineS.Checked);
        ReApplyColumnsFiltering(dataGridServices);
    }

    /// <summary>
    /// Collects service versions from each non-infrastructure business unit. The result is grouped
    /// by unit in the order getBusinessUnits returns them and sorted only within each unit.
    /// </summary>
    private List<Entity> getServices()
    {
        List<Entity> services = new();
        foreach (BusinessUnitEntity bu in getBusinessUnits())
        {
            if (bu.Infrastructure) continue;
            List<ServiceEntity> svc = bu.ServiceVersions;
            // Sorts the list that the ServiceVersions property returned, in place, before it is
            // appended.
            svc.Sort();
            services.AddRange(svc);
        }

        return services;
    }

    /// <summary>
    /// Builds parallel per-column lists (names, captions, cell modes, read-only flags) that must
    /// stay the same length and line up by index: six fixed columns, then one per service domain.
    /// Example: 4 domains give 10 columns at 100 / 10 = 10 percent width each.
    /// </summary>
    private void prepareApplVersionsGrid(int apsVersionsCount)
    {
        List<string> headerNames = new() { "name", "alias", "version", "bu", "description", "url" };
        List<string> headerText = new() { "Name", "Deployment Alias", "Version", "Business Unit", "Description", "Link" };
        headerNames.AddRange(SoaScapeLib.SoaBrowser.AllServiceDomainNames());
        headerText.AddRange(SoaScapeLib.SoaBrowser.AllServiceDomainNames());

        var cellModes = new List<GridCellCode>()
        {
            GridCellCode.STRING, GridCellCode.STRING, GridCellCode.STRING, GridCellCode.STRING, GridCellCode.TEXT,
            GridCellCode.LINK
        };
        // One COMBINED column per domain. The count comes from AllServiceDomains while the names
        // come from AllServiceDomainNames, so both must report the same number of domains for the
        // lists to stay aligned.
        cellModes.AddRange(Enumerable.Repeat(
            GridCellCode.COMBINED, SoaScapeLib.SoaBrowser.AllServiceDomains.Count()
        ).ToList());

        // Of the fixed columns, only the deployment alias and version are read-only. Every domain
        // column is editable.
        List<bool> readOnly = new() { false, true, true, false, false, false };
        readOnly.AddRange(Enumerable.Repeat(
            false, SoaScapeLib.SoaBrowser.AllServiceDomains.Count()
        ).ToList());
        prepareGridForLoad(dataGridApplVersions, apsVersionsCount, headerNames, headerText, cellModes,
            readOnly, 100 / headerNames.Count);
    }
}

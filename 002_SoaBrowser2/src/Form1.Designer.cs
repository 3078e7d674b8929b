using System.ComponentModel;
using Microsoft.Web.WebView2.WinForms;

namespace SoaBrowser2
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.toolStrip1 = new ToolStrip();
            this.toolSaveExcel = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.menuSettings = new ToolStripDropDownButton();
            this.menuSettingsOpen = new ToolStripMenuItem();
            this.menuInfo = new ToolStripMenuItem();
            this.menuLoadDB = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.menuSoaScapeWeb = new ToolStripMenuItem();
            this.menuCheckPublished = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.menuTools = new ToolStripDropDownButton();
            this.menuDesignConsumers = new ToolStripMenuItem();
            this.menuDirectConsumes = new ToolStripMenuItem();
            this.menuUnconnected = new ToolStripMenuItem();
            this.menuUnconnectedApps = new ToolStripMenuItem();
            this.menuUnconnectedAppVers = new ToolStripMenuItem();
            this.menuUnconnectedAppDepls = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.menuServicelessUncApps = new ToolStripMenuItem();
            this.menuNonMediated = new ToolStripMenuItem();
            this.menuNonMedServices = new ToolStripMenuItem();
            this.menuNonMedServVers = new ToolStripMenuItem();
            this.menuNonMedDeplSrv = new ToolStripMenuItem();
            this.menuNonMedApps = new ToolStripMenuItem();
            this.menuNonMedAppVers = new ToolStripMenuItem();
            this.menuNonMedDeplApps = new ToolStripMenuItem();
            this.menuUnconsumedServices = new ToolStripMenuItem();
            this.menuUnconsumedSrvOutline = new ToolStripMenuItem();
            this.menuUnconsumedSrvVer = new ToolStripMenuItem();
            this.menuUnconsumedSrvDpl = new ToolStripMenuItem();
            this.menuAppsWithoutComp = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.menuSelfConsuming = new ToolStripMenuItem();
            this.soascapeButton = new ToolStripDropDownButton();
            this.menuMaster = new ToolStripMenuItem();
            this.menuArchi = new ToolStripMenuItem();
            this.toolArchimate = new ToolStripButton();
            this.labelLogo = new ToolStripLabel();
            this.labelBrowser = new ToolStripLabel();
            this.labelDateDB = new ToolStripLabel();
            this.statusStrip1 = new StatusStrip();
            this.labelDbName = new ToolStripStatusLabel();
            this.statusLabel = new ToolStripStatusLabel();
            this.toolStripSpacer = new ToolStripStatusLabel();
            this.labelWarning = new ToolStripStatusLabel();
            this.contextMenuApplications = new ContextMenuStrip(this.components);
            this.menuDependencies = new ToolStripMenuItem();
            this.menuSelectApps = new ToolStripMenuItem();
            this.menuSelectOtherSource = new ToolStripMenuItem();
            this.menuSelectUndeployed = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.menuFindAppl = new ToolStripMenuItem();
            this.menuDeselectApps = new ToolStripMenuItem();
            this.contextMenuAssets = new ContextMenuStrip(this.components);
            this.assetsMenuExpandAll = new ToolStripMenuItem();
            this.assetsMenuCondense = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.assetsMenuShowContacts = new ToolStripMenuItem();
            this.assetsMenuPopupContacts = new ToolStripMenuItem();
            this.assetsMenuOwnContacts = new ToolStripMenuItem();
            this.assetsMenuConsumersContacts = new ToolStripMenuItem();
            this.assetsMenuDependencies = new ToolStripMenuItem();
            this.assetsMenuSelectAgents = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.assetsMenuSearch = new ToolStripMenuItem();
            this.assetsMenuClearRes = new ToolStripMenuItem();
            this.contextMenuFindOnly = new ContextMenuStrip(this.components);
            this.findToolStripMenuItem = new ToolStripMenuItem();
            this.deselectAllsearchResultsToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.tabControlPortfolio = new TabControl();
            this.tabTree = new TabPage();
            this.splitContainer2 = new SplitContainer();
            this.treeView1 = new TreeView();
            this.panel1 = new Panel();
            this.gridSelectedEntity1 = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.toolStrip4 = new ToolStrip();
            this.comboViewOptions = new ToolStripComboBox();
            this.buttonTree1Layout = new ToolStripButton();
            this.buttonRefresh = new ToolStripButton();
            this.tabInterconnections = new TabPage();
            this.splitContainer3 = new SplitContainer();
            this.treeView2 = new TreeView();
            this.panel5 = new Panel();
            this.labelInterconnectionsDisplay = new Label();
            this.comboDisplayChoice = new ComboBox();
            this.buttonTree2Layout = new Button();
            this.panel2 = new Panel();
            this.gridSelectedEntity2 = new DataGridView();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.toolStrip5 = new ToolStrip();
            this.toolRealm = new ToolStripSplitButton();
            this.toolRealmOutline = new ToolStripMenuItem();
            this.toolRealmReal = new ToolStripMenuItem();
            this.toolRealmRuntime = new ToolStripMenuItem();
            this.comboServiceDomains = new ToolStripComboBox();
            this.tabApplications = new TabPage();
            this.checkNewLineApps = new CheckBox();
            this.dataGridApplications = new DataGridView();
            this.toolStrip3 = new ToolStrip();
            this.togglePropAppl = new ToolStripButton();
            this.buttonRefresh3 = new ToolStripButton();
            this.buttonGridColumnsApps = new ToolStripButton();
            this.tabApplVersions = new TabPage();
            this.dataGridApplVersions = new DataGridView();
            this.toolStrip7 = new ToolStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.buttonRefresh4 = new ToolStripButton();
            this.toolStripLabel3 = new ToolStripLabel();
            this.buttonGridColumnsVers = new ToolStripButton();
            this.tabComposites = new TabPage();
            this.dataGridComposites = new DataGridView();
            this.toolStrip2 = new ToolStrip();
            this.togglePropComp = new ToolStripButton();
            this.toolStripLabel1 = new ToolStripLabel();
            this.buttonRefresh5 = new ToolStripButton();
            this.buttonGridColumnsComps = new ToolStripButton();
            this.tabApis = new TabPage();
            this.checkNewLineS = new CheckBox();
            this.dataGridServices = new DataGridView();
            this.toolStrip8 = new ToolStrip();
            this.toolSaveSrvExcel = new ToolStripButton();
            this.buttonRefresh6 = new ToolStripButton();
            this.buttonGridColumnsApis = new ToolStripButton();
            this.tabControlDisplay = new TabControl();
            this.tabPageOutput = new TabPage();
            this.textOutput = new TextBox();
            this.tabHints = new TabPage();
            this.docBrowser = new WebView2();
            this.panelDocRight = new Panel();
            this.panelDocLeft = new Panel();
            this.toolStrip6 = new ToolStrip();
            this.buttonDocStart = new ToolStripButton();
            this.buttonDocBack = new ToolStripButton();
            this.buttonDocFwd = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.buttonDocWider = new ToolStripButton();
            this.buttonDocNarrower = new ToolStripButton();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.imageList1 = new ImageList(this.components);
            this.imgListToggle = new ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuApplications.SuspendLayout();
            this.contextMenuAssets.SuspendLayout();
            this.contextMenuFindOnly.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControlPortfolio.SuspendLayout();
            this.tabTree.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.gridSelectedEntity1)).BeginInit();
            this.toolStrip4.SuspendLayout();
            this.tabInterconnections.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.gridSelectedEntity2)).BeginInit();
            this.toolStrip5.SuspendLayout();
            this.tabApplications.SuspendLayout();
            ((ISupportInitialize)(this.dataGridApplications)).BeginInit();
            this.toolStrip3.SuspendLayout();
            this.tabApplVersions.SuspendLayout();
            ((ISupportInitialize)(this.dataGridApplVersions)).BeginInit();
            this.toolStrip7.SuspendLayout();
            this.tabComposites.SuspendLayout();
            ((ISupportInitialize)(this.dataGridComposites)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.tabApis.SuspendLayout();
            ((ISupportInitialize)(this.dataGridServices)).BeginInit();
            this.toolStrip8.SuspendLayout();
            this.tabControlDisplay.SuspendLayout();
            this.tabPageOutput.SuspendLayout();
            this.tabHints.SuspendLayout();
            ((ISupportInitialize)(this.docBrowser)).BeginInit();
            this.toolStrip6.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolSaveExcel,
            this.toolStripSeparator2,
            this.menuSettings,
            this.toolStripSeparator3,
            this.menuTools,
            this.soascapeButton,
            this.toolArchimate,
            this.labelLogo,
            this.labelBrowser,
            this.labelDateDB});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1400, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolSaveExcel
            // 
            this.toolSaveExcel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolSaveExcel.Name = "toolSaveExcel";
            this.toolSaveExcel.Size = new Size(90, 24);
            this.toolSaveExcel.Text = "Save to Excel";
            this.toolSaveExcel.ToolTipText = "Save the applications to Excel files";
            this.toolSaveExcel.Click += new EventHandler(this.toolSaveExcel_Click);
            // 
            // menuSettings
            // 
            this.menuSettings.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.menuSettings.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuSettingsOpen,
            this.menuInfo,
            this.menuLoadDB,
            this.toolStripSeparator4,
            this.menuSoaScapeWeb,
            this.menuCheckPublished});
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Size = new Size(110, 24);
            this.menuSettings.Text = "Settings && Info";
            // 
            // menuSettingsOpen
            // 
            this.menuSettingsOpen.Name = "menuSettingsOpen";
            this.menuSettingsOpen.Size = new Size(320, 26);
            this.menuSettingsOpen.Text = "Settings ...";
            this.menuSettingsOpen.Click += new EventHandler(this.menuSettingsOpen_Click);
            // 
            // menuInfo
            // 
            this.menuInfo.Name = "menuInfo";
            this.menuInfo.Size = new Size(320, 26);
            this.menuInfo.Text = "Info ...";
            this.menuInfo.Click += new EventHandler(this.menuInfo_Click);
            // 
            // menuLoadDB
            // 
            this.menuLoadDB.Name = "menuLoadDB";
            this.menuLoadDB.Size = new Size(320, 26);
            this.menuLoadDB.Text = "Load DB ...";
            this.menuLoadDB.Click += new EventHandler(this.menuLoadDB_Click);
            // 
            // menuSoaScapeWeb
            // 
            this.menuSoaScapeWeb.Name = "menuSoaScapeWeb";
            this.menuSoaScapeWeb.Size = new Size(320, 26);
            this.menuSoaScapeWeb.Text = "Configure Access to Published DB ...";
            this.menuSoaScapeWeb.Click += new EventHandler(this.menuSoaScapeWeb_Click);
            // 
            // menuCheckPublished
            // 
            this.menuCheckPublished.Name = "menuCheckPublished";
            this.menuCheckPublished.Size = new Size(320, 26);
            this.menuCheckPublished.Text = "Check for a newer Published DB";
            this.menuCheckPublished.Click += new EventHandler(this.menuCheckPublished_Click);
            // 
            // menuTools
            // 
            this.menuTools.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.menuTools.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuDesignConsumers,
            this.menuUnconnected,
            this.menuNonMediated,
            this.menuUnconsumedServices,
            this.menuAppsWithoutComp,
            this.toolStripSeparator9,
            this.menuSelfConsuming});
            this.menuTools.Name = "menuTools";
            this.menuTools.Size = new Size(58, 24);
            this.menuTools.Text = "Tools";
            this.menuTools.DropDownOpening += new EventHandler(this.menuTools_DropDownOpening);
            // 
            // menuDesignConsumers
            // 
            this.menuDesignConsumers.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuDirectConsumes});
            this.menuDesignConsumers.Name = "menuDesignConsumers";
            this.menuDesignConsumers.Size = new Size(360, 26);
            this.menuDesignConsumers.Text = "Consumers";
            // 
            // menuDirectConsumes
            // 
            this.menuDirectConsumes.Name = "menuDirectConsumes";
            this.menuDirectConsumes.Size = new Size(360, 26);
            this.menuDirectConsumes.Text = "Consuming via direct endpoints (not mediated)";
            this.menuDirectConsumes.Click += new EventHandler(this.menuDirectConsumes_Click);
            // 
            // menuUnconnected
            // 
            this.menuUnconnected.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuUnconnectedApps,
            this.menuUnconnectedAppVers,
            this.menuUnconnectedAppDepls,
            this.toolStripSeparator7,
            this.menuServicelessUncApps});
            this.menuUnconnected.Name = "menuUnconnected";
            this.menuUnconnected.Size = new Size(360, 26);
            this.menuUnconnected.Text = "Unconnected Applications";
            // 
            // menuUnconnectedApps
            // 
            this.menuUnconnectedApps.Name = "menuUnconnectedApps";
            this.menuUnconnectedApps.Size = new Size(360, 26);
            this.menuUnconnectedApps.Text = "Applications (outline)";
            this.menuUnconnectedApps.Click += new EventHandler(this.menuUnconnectedApps_Click);
            // 
            // menuUnconnectedAppVers
            // 
            this.menuUnconnectedAppVers.Name = "menuUnconnectedAppVers";
            this.menuUnconnectedAppVers.Size = new Size(360, 26);
            this.menuUnconnectedAppVers.Text = "Application Versions";
            this.menuUnconnectedAppVers.Click += new EventHandler(this.menuUnconnectedAppVers_Click);
            // 
            // menuUnconnectedAppDepls
            // 
            this.menuUnconnectedAppDepls.Name = "menuUnconnectedAppDepls";
            this.menuUnconnectedAppDepls.Size = new Size(360, 26);
            this.menuUnconnectedAppDepls.Text = "Deployed Applications";
            this.menuUnconnectedAppDepls.Click += new EventHandler(this.menuUnconnectedAppDepls_Click);
            // 
            // menuServicelessUncApps
            // 
            this.menuServicelessUncApps.Name = "menuServicelessUncApps";
            this.menuServicelessUncApps.Size = new Size(360, 26);
            this.menuServicelessUncApps.Text = "Applications neither providing nor consuming APIs";
            this.menuServicelessUncApps.Click += new EventHandler(this.menuServicelessUncApps_Click);
            // 
            // menuNonMediated
            // 
            this.menuNonMediated.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuNonMedServices,
            this.menuNonMedServVers,
            this.menuNonMedDeplSrv,
            this.menuNonMedApps,
            this.menuNonMedAppVers,
            this.menuNonMedDeplApps});
            this.menuNonMediated.Name = "menuNonMediated";
            this.menuNonMediated.Size = new Size(360, 26);
            this.menuNonMediated.Text = "Non Mediated";
            // 
            // menuNonMedServices
            // 
            this.menuNonMedServices.Name = "menuNonMedServices";
            this.menuNonMedServices.Size = new Size(360, 26);
            this.menuNonMedServices.Text = "APIs (outline)";
            this.menuNonMedServices.Click += new EventHandler(this.menuNonMedServices_Click);
            // 
            // menuNonMedServVers
            // 
            this.menuNonMedServVers.Name = "menuNonMedServVers";
            this.menuNonMedServVers.Size = new Size(360, 26);
            this.menuNonMedServVers.Text = "API Versions";
            this.menuNonMedServVers.Click += new EventHandler(this.menuNonMedServVers_Click);
            // 
            // menuNonMedDeplSrv
            // 
            this.menuNonMedDeplSrv.Name = "menuNonMedDeplSrv";
            this.menuNonMedDeplSrv.Size = new Size(360, 26);
            this.menuNonMedDeplSrv.Text = "Deployed APIs";
            this.menuNonMedDeplSrv.Click += new EventHandler(this.menuNonMedDeplSrv_Click);
            // 
            // menuNonMedApps
            // 
            this.menuNonMedApps.Name = "menuNonMedApps";
            this.menuNonMedApps.Size = new Size(360, 26);
            this.menuNonMedApps.Text = "Applications (outline)";
            this.menuNonMedApps.Click += new EventHandler(this.menuNonMedApps_Click);
            // 
            // menuNonMedAppVers
            // 
            this.menuNonMedAppVers.Name = "menuNonMedAppVers";
            this.menuNonMedAppVers.Size = new Size(360, 26);
            this.menuNonMedAppVers.Text = "Application Versions";
            this.menuNonMedAppVers.Click += new EventHandler(this.menuNonMedAppVers_Click);
            // 
            // menuNonMedDeplApps
            // 
            this.menuNonMedDeplApps.Name = "menuNonMedDeplApps";
            this.menuNonMedDeplApps.Size = new Size(360, 26);
            this.menuNonMedDeplApps.Text = "Deployed Applications";
            this.menuNonMedDeplApps.Click += new EventHandler(this.menuNonMedDeplApps_Click);
            // 
            // menuUnconsumedServices
            // 
            this.menuUnconsumedServices.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuUnconsumedSrvOutline,
            this.menuUnconsumedSrvVer,
            this.menuUnconsumedSrvDpl});
            this.menuUnconsumedServices.Name = "menuUnconsumedServices";
            this.menuUnconsumedServices.Size = new Size(360, 26);
            this.menuUnconsumedServices.Text = "Unconsumed APIs";
            // 
            // menuUnconsumedSrvOutline
            // 
            this.menuUnconsumedSrvOutline.Name = "menuUnconsumedSrvOutline";
            this.menuUnconsumedSrvOutline.Size = new Size(360, 26);
            this.menuUnconsumedSrvOutline.Text = "APIs (outline)";
            this.menuUnconsumedSrvOutline.Click += new EventHandler(this.menuUnconsumedSrvOutline_Click);
            // 
            // menuUnconsumedSrvVer
            // 
            this.menuUnconsumedSrvVer.Name = "menuUnconsumedSrvVer";
            this.menuUnconsumedSrvVer.Size = new Size(360, 26);
            this.menuUnconsumedSrvVer.Text = "API Versions";
            this.menuUnconsumedSrvVer.Click += new EventHandler(this.menuUnconsumedSrvVer_Click);
            // 
            // menuUnconsumedSrvDpl
            // 
            this.menuUnconsumedSrvDpl.Name = "menuUnconsumedSrvDpl";
            this.menuUnconsumedSrvDpl.Size = new Size(360, 26);
            this.menuUnconsumedSrvDpl.Text = "Deployed APIs";
            this.menuUnconsumedSrvDpl.Click += new EventHandler(this.menuUnconsumedSrvDpl_Click);
            // 
            // menuAppsWithoutComp
            // 
            this.menuAppsWithoutComp.Name = "menuAppsWithoutComp";
            this.menuAppsWithoutComp.Size = new Size(360, 26);
            this.menuAppsWithoutComp.Text = "Applications without Composite";
            this.menuAppsWithoutComp.Click += new EventHandler(this.menuAppsWithoutComp_Click);
            // 
            // menuSelfConsuming
            // 
            this.menuSelfConsuming.Name = "menuSelfConsuming";
            this.menuSelfConsuming.Size = new Size(360, 26);
            this.menuSelfConsuming.Text = "Self-consuming Applications";
            this.menuSelfConsuming.Click += new EventHandler(this.menuSelfConsuming_Click);
            // 
            // soascapeButton
            // 
            this.soascapeButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.soascapeButton.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuMaster,
            this.menuArchi});
            this.soascapeButton.Name = "soascapeButton";
            this.soascapeButton.Size = new Size(90, 24);
            this.soascapeButton.Text = "SoaScape";
            // 
            // menuMaster
            // 
            this.menuMaster.Name = "menuMaster";
            this.menuMaster.Size = new Size(200, 26);
            this.menuMaster.Tag = "SoaBrowser2.Form1";
            this.menuMaster.Text = "SOA BROWSER";
            this.menuMaster.Click += new EventHandler(this.menuSoaScape_Click);
            // 
            // menuArchi
            // 
            this.menuArchi.Name = "menuArchi";
            this.menuArchi.Size = new Size(200, 26);
            this.menuArchi.Tag = "ARCHIMATE";
            this.menuArchi.Text = "ARCHIMATE";
            this.menuArchi.Click += new EventHandler(this.menuArchi_Click);
            // 
            // toolArchimate
            // 
            this.toolArchimate.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolArchimate.Name = "toolArchimate";
            this.toolArchimate.Size = new Size(80, 24);
            this.toolArchimate.Text = "ArchiMate";
            this.toolArchimate.ToolTipText = "Export and import ArchiMate models";
            this.toolArchimate.Click += new EventHandler(this.menuArchi_Click);
            // 
            // labelLogo
            // 
            this.labelLogo.Alignment = ToolStripItemAlignment.Right;
            this.labelLogo.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.labelLogo.Name = "labelLogo";
            this.labelLogo.Size = new Size(70, 24);
            this.labelLogo.Text = "SoaScape";
            // 
            // labelBrowser
            // 
            this.labelBrowser.Alignment = ToolStripItemAlignment.Right;
            this.labelBrowser.Name = "labelBrowser";
            this.labelBrowser.Size = new Size(90, 24);
            this.labelBrowser.Text = "SOA Browser";
            // 
            // labelDateDB
            // 
            this.labelDateDB.Alignment = ToolStripItemAlignment.Right;
            this.labelDateDB.Name = "labelDateDB";
            this.labelDateDB.Size = new Size(120, 24);
            this.labelDateDB.Text = "No DB loaded";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.labelDbName,
            this.statusLabel,
            this.toolStripSpacer,
            this.labelWarning});
            this.statusStrip1.Location = new Point(0, 874);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1400, 26);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labelDbName
            // 
            this.labelDbName.Name = "labelDbName";
            this.labelDbName.Size = new Size(60, 20);
            this.labelDbName.Text = "DB: -";
            // 
            // statusLabel
            // 
            this.statusLabel.ForeColor = Color.DarkRed;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(0, 20);
            // 
            // toolStripSpacer
            // 
            this.toolStripSpacer.Name = "toolStripSpacer";
            this.toolStripSpacer.Size = new Size(1200, 20);
            this.toolStripSpacer.Spring = true;
            // 
            // labelWarning
            // 
            this.labelWarning.ForeColor = Color.DarkOrange;
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new Size(0, 20);
            // 
            // contextMenuApplications
            // 
            this.contextMenuApplications.Items.AddRange(new ToolStripItem[] {
            this.menuDependencies,
            this.menuSelectApps,
            this.toolStripSeparator1,
            this.menuFindAppl,
            this.menuDeselectApps});
            this.contextMenuApplications.Name = "contextMenuApplications";
            this.contextMenuApplications.Size = new Size(280, 106);
            // 
            // menuDependencies
            // 
            this.menuDependencies.Name = "menuDependencies";
            this.menuDependencies.Size = new Size(280, 24);
            this.menuDependencies.Text = "Show dependencies ...";
            this.menuDependencies.Click += new EventHandler(this.menuDependencies_Click);
            // 
            // menuSelectApps
            // 
            this.menuSelectApps.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuSelectOtherSource,
            this.menuSelectUndeployed});
            this.menuSelectApps.Name = "menuSelectApps";
            this.menuSelectApps.Size = new Size(280, 24);
            this.menuSelectApps.Text = "Select Applications";
            // 
            // menuSelectOtherSource
            // 
            this.menuSelectOtherSource.Name = "menuSelectOtherSource";
            this.menuSelectOtherSource.Size = new Size(320, 26);
            this.menuSelectOtherSource.Text = "Only consuming or exposing direct endpoints";
            this.menuSelectOtherSource.Click += new EventHandler(this.menuSelectOtherSource_Click);
            // 
            // menuSelectUndeployed
            // 
            this.menuSelectUndeployed.Name = "menuSelectUndeployed";
            this.menuSelectUndeployed.Size = new Size(320, 26);
            this.menuSelectUndeployed.Text = "Undeployed";
            this.menuSelectUndeployed.Visible = false;
            // 
            // menuFindAppl
            // 
            this.menuFindAppl.Name = "menuFindAppl";
            this.menuFindAppl.Size = new Size(280, 24);
            this.menuFindAppl.Text = "Find ...";
            this.menuFindAppl.Click += new EventHandler(this.menuFind_Click);
            // 
            // menuDeselectApps
            // 
            this.menuDeselectApps.Name = "menuDeselectApps";
            this.menuDeselectApps.Size = new Size(280, 24);
            this.menuDeselectApps.Text = "Deselect all (search results)";
            this.menuDeselectApps.Click += new EventHandler(this.menuDeselect_Click);
            // 
            // contextMenuAssets
            // 
            this.contextMenuAssets.Items.AddRange(new ToolStripItem[] {
            this.assetsMenuExpandAll,
            this.assetsMenuCondense,
            this.toolStripSeparator6,
            this.assetsMenuShowContacts,
            this.assetsMenuPopupContacts,
            this.assetsMenuDependencies,
            this.assetsMenuSelectAgents,
            this.toolStripSeparator8,
            this.assetsMenuSearch,
            this.assetsMenuClearRes});
            this.contextMenuAssets.Name = "contextMenuAssets";
            this.contextMenuAssets.Size = new Size(280, 220);
            this.contextMenuAssets.Opening += new CancelEventHandler(this.contextMenuAssets_Opening);
            // 
            // assetsMenuExpandAll
            // 
            this.assetsMenuExpandAll.Name = "assetsMenuExpandAll";
            this.assetsMenuExpandAll.Size = new Size(280, 24);
            this.assetsMenuExpandAll.Text = "Expand all";
            this.assetsMenuExpandAll.Click += new EventHandler(this.menuExpandAll_Click);
            // 
            // assetsMenuCondense
            // 
            this.assetsMenuCondense.Name = "assetsMenuCondense";
            this.assetsMenuCondense.Size = new Size(280, 24);
            this.assetsMenuCondense.Text = "Condense";
            this.assetsMenuCondense.Click += new EventHandler(this.menuCondense_Click_Click);
            // 
            // assetsMenuShowContacts
            // 
            this.assetsMenuShowContacts.CheckOnClick = true;
            this.assetsMenuShowContacts.Name = "assetsMenuShowContacts";
            this.assetsMenuShowContacts.Size = new Size(280, 24);
            this.assetsMenuShowContacts.Text = "Show contacts in properties";
            this.assetsMenuShowContacts.CheckedChanged += new EventHandler(this.assetsMenuShowContacts_CheckedChanged);
            // 
            // assetsMenuPopupContacts
            // 
            this.assetsMenuPopupContacts.DropDownItems.AddRange(new ToolStripItem[] {
            this.assetsMenuOwnContacts,
            this.assetsMenuConsumersContacts});
            this.assetsMenuPopupContacts.Name = "assetsMenuPopupContacts";
            this.assetsMenuPopupContacts.Size = new Size(280, 24);
            this.assetsMenuPopupContacts.Text = "Contacts";
            this.assetsMenuPopupContacts.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.assetsMenuPopupContacts_DropDownItemClicked);
            // 
            // assetsMenuOwnContacts
            // 
            this.assetsMenuOwnContacts.Name = "assetsMenuOwnContacts";
            this.assetsMenuOwnContacts.Size = new Size(220, 26);
            this.assetsMenuOwnContacts.Text = "Own contacts ...";
            this.assetsMenuOwnContacts.Click += new EventHandler(this.assetsMenuPopupOwnContacts_Click);
            // 
            // assetsMenuConsumersContacts
            // 
            this.assetsMenuConsumersContacts.Name = "assetsMenuConsumersContacts";
            this.assetsMenuConsumersContacts.Size = new Size(220, 26);
            this.assetsMenuConsumersContacts.Text = "Consumers' contacts ...";
            this.assetsMenuConsumersContacts.Click += new EventHandler(this.assetsMenuConsumersContacts_Click);
            // 
            // assetsMenuDependencies
            // 
            this.assetsMenuDependencies.Name = "assetsMenuDependencies";
            this.assetsMenuDependencies.Size = new Size(280, 24);
            this.assetsMenuDependencies.Text = "Show dependencies ...";
            this.assetsMenuDependencies.Click += new EventHandler(this.assetsMenuDependencies_Click);
            // 
            // assetsMenuSelectAgents
            // 
            this.assetsMenuSelectAgents.Name = "assetsMenuSelectAgents";
            this.assetsMenuSelectAgents.Size = new Size(280, 24);
            this.assetsMenuSelectAgents.Text = "Select agents ...";
            this.assetsMenuSelectAgents.Click += new EventHandler(this.assetsMenuSelectAgents_Click);
            // 
            // assetsMenuSearch
            // 
            this.assetsMenuSearch.Name = "assetsMenuSearch";
            this.assetsMenuSearch.Size = new Size(280, 24);
            this.assetsMenuSearch.Text = "Find ...";
            this.assetsMenuSearch.Click += new EventHandler(this.menuFind_Click);
            // 
            // assetsMenuClearRes
            // 
            this.assetsMenuClearRes.Name = "assetsMenuClearRes";
            this.assetsMenuClearRes.Size = new Size(280, 24);
            this.assetsMenuClearRes.Text = "Deselect all (search results)";
            this.assetsMenuClearRes.Click += new EventHandler(this.menuDeselect_Click);
            // 
            // contextMenuFindOnly
            // 
            this.contextMenuFindOnly.Items.AddRange(new ToolStripItem[] {
            this.findToolStripMenuItem,
            this.deselectAllsearchResultsToolStripMenuItem});
            this.contextMenuFindOnly.Name = "contextMenuFindOnly";
            this.contextMenuFindOnly.Size = new Size(280, 52);
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Size = new Size(280, 24);
            this.findToolStripMenuItem.Text = "Find ...";
            this.findToolStripMenuItem.Click += new EventHandler(this.menuFind_Click);
            // 
            // deselectAllsearchResultsToolStripMenuItem
            // 
            this.deselectAllsearchResultsToolStripMenuItem.Name = "deselectAllsearchResultsToolStripMenuItem";
            this.deselectAllsearchResultsToolStripMenuItem.Size = new Size(280, 24);
            this.deselectAllsearchResultsToolStripMenuItem.Text = "Deselect all (search results)";
            this.deselectAllsearchResultsToolStripMenuItem.Click += new EventHandler(this.menuDeselect_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControlPortfolio);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlDisplay);
            this.splitContainer1.Size = new Size(1400, 847);
            this.splitContainer1.SplitterDistance = 600;
            this.splitContainer1.TabIndex = 1;
            // 
            // tabControlPortfolio
            // 
            this.tabControlPortfolio.Controls.Add(this.tabTree);
            this.tabControlPortfolio.Controls.Add(this.tabInterconnections);
            this.tabControlPortfolio.Controls.Add(this.tabApplications);
            this.tabControlPortfolio.Controls.Add(this.tabApplVersions);
            this.tabControlPortfolio.Controls.Add(this.tabComposites);
            this.tabControlPortfolio.Controls.Add(this.tabApis);
            this.tabControlPortfolio.Dock = DockStyle.Fill;
            this.tabControlPortfolio.Location = new Point(0, 0);
            this.tabControlPortfolio.Name = "tabControlPortfolio";
            this.tabControlPortfolio.SelectedIndex = 0;
            this.tabControlPortfolio.Size = new Size(1400, 600);
            this.tabControlPortfolio.TabIndex = 0;
            this.tabControlPortfolio.SelectedIndexChanged += new EventHandler(this.tabControlPortfolio_SelectedIndexChanged);
            this.tabControlPortfolio.Selecting += new TabControlCancelEventHandler(this.tabControlPortfolio_Selecting);
            this.tabControlPortfolio.MouseDoubleClick += new MouseEventHandler(this.tabControlPortfolio_MouseDoubleClick);
            // 
            // tabTree
            // 
            this.tabTree.Controls.Add(this.splitContainer2);
            this.tabTree.Controls.Add(this.toolStrip4);
            this.tabTree.Location = new Point(4, 25);
            this.tabTree.Name = "tabTree";
            this.tabTree.Size = new Size(1392, 571);
            this.tabTree.TabIndex = 0;
            this.tabTree.Text = "Assets";
            this.tabTree.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 28);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.DoubleClick += new EventHandler(this.splitContainer2_Panel2_DoubleClick);
            this.splitContainer2.Size = new Size(1392, 543);
            this.splitContainer2.SplitterDistance = 800;
            this.splitContainer2.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.ContextMenuStrip = this.contextMenuAssets;
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(800, 543);
            this.treeView1.TabIndex = 0;
            this.treeView1.ItemDrag += new ItemDragEventHandler(this.treeView_ItemDrag);
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView1.MouseUp += new MouseEventHandler(this.treeView_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridSelectedEntity1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(588, 543);
            this.panel1.TabIndex = 0;
            // 
            // gridSelectedEntity1
            // 
            this.gridSelectedEntity1.AllowUserToAddRows = false;
            this.gridSelectedEntity1.AllowUserToDeleteRows = false;
            this.gridSelectedEntity1.BackgroundColor = SystemColors.Window;
            this.gridSelectedEntity1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSelectedEntity1.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.gridSelectedEntity1.ContextMenuStrip = this.contextMenuFindOnly;
            this.gridSelectedEntity1.Dock = DockStyle.Fill;
            this.gridSelectedEntity1.Location = new Point(0, 0);
            this.gridSelectedEntity1.Name = "gridSelectedEntity1";
            this.gridSelectedEntity1.RowHeadersVisible = false;
            this.gridSelectedEntity1.Size = new Size(588, 543);
            this.gridSelectedEntity1.TabIndex = 0;
            this.gridSelectedEntity1.CellClick += new DataGridViewCellEventHandler(this.gridSelectedEntity_CellClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Property";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 160;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // toolStrip4
            // 
            this.toolStrip4.Items.AddRange(new ToolStripItem[] {
            this.comboViewOptions,
            this.buttonTree1Layout,
            this.buttonRefresh});
            this.toolStrip4.Location = new Point(0, 0);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new Size(1392, 28);
            this.toolStrip4.TabIndex = 0;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // comboViewOptions
            // 
            this.comboViewOptions.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboViewOptions.Name = "comboViewOptions";
            this.comboViewOptions.Size = new Size(300, 28);
            this.comboViewOptions.ToolTipText = "View options of the assets tree";
            this.comboViewOptions.SelectedIndexChanged += new EventHandler(this.comboViewOptions_SelectedIndexChanged);
            // 
            // buttonTree1Layout
            // 
            this.buttonTree1Layout.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonTree1Layout.Name = "buttonTree1Layout";
            this.buttonTree1Layout.Size = new Size(60, 25);
            this.buttonTree1Layout.Text = "Layout ...";
            this.buttonTree1Layout.ToolTipText = "Define the view options of the assets tree";
            this.buttonTree1Layout.Click += new EventHandler(this.buttonTree1Layout_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(60, 25);
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // tabInterconnections
            // 
            this.tabInterconnections.Controls.Add(this.splitContainer3);
            this.tabInterconnections.Controls.Add(this.toolStrip5);
            this.tabInterconnections.Location = new Point(4, 25);
            this.tabInterconnections.Name = "tabInterconnections";
            this.tabInterconnections.Size = new Size(1392, 571);
            this.tabInterconnections.TabIndex = 1;
            this.tabInterconnections.Text = "Interconnections";
            this.tabInterconnections.UseVisualStyleBackColor = true;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Location = new Point(0, 28);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.treeView2);
            this.splitContainer3.Panel1.Controls.Add(this.panel5);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.panel2);
            this.splitContainer3.Size = new Size(1392, 543);
            this.splitContainer3.SplitterDistance = 800;
            this.splitContainer3.TabIndex = 1;
            // 
            // treeView2
            // 
            this.treeView2.ContextMenuStrip = this.contextMenuAssets;
            this.treeView2.Dock = DockStyle.Fill;
            this.treeView2.HideSelection = false;
            this.treeView2.Location = new Point(0, 44);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new Size(800, 499);
            this.treeView2.TabIndex = 1;
            this.treeView2.ItemDrag += new ItemDragEventHandler(this.treeView_ItemDrag);
            this.treeView2.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView2.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView2.MouseUp += new MouseEventHandler(this.treeView_MouseUp);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.labelInterconnectionsDisplay);
            this.panel5.Controls.Add(this.comboDisplayChoice);
            this.panel5.Controls.Add(this.buttonTree2Layout);
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Location = new Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(800, 44);
            this.panel5.TabIndex = 0;
            // 
            // buttonTree2Layout
            // 
            this.buttonTree2Layout.Location = new Point(4, 4);
            this.buttonTree2Layout.Name = "buttonTree2Layout";
            this.buttonTree2Layout.Size = new Size(90, 28);
            this.buttonTree2Layout.TabIndex = 0;
            this.buttonTree2Layout.Text = "Display ...";
            this.buttonTree2Layout.UseVisualStyleBackColor = true;
            this.buttonTree2Layout.Click += new EventHandler(this.buttonTree2Layout_Click);
            // 
            // comboDisplayChoice
            // 
            this.comboDisplayChoice.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDisplayChoice.Items.AddRange(new object[] {
            "All interconnections",
            "API interconnections",
            "Other interconnections"});
            this.comboDisplayChoice.Location = new Point(100, 6);
            this.comboDisplayChoice.Name = "comboDisplayChoice";
            this.comboDisplayChoice.Size = new Size(200, 24);
            this.comboDisplayChoice.TabIndex = 1;
            this.comboDisplayChoice.SelectedIndexChanged += new EventHandler(this.comboDisplayChoice_SelectedIndexChanged);
            // 
            // labelInterconnectionsDisplay
            // 
            this.labelInterconnectionsDisplay.AutoSize = true;
            this.labelInterconnectionsDisplay.Location = new Point(310, 4);
            this.labelInterconnectionsDisplay.Name = "labelInterconnectionsDisplay";
            this.labelInterconnectionsDisplay.Size = new Size(10, 16);
            this.labelInterconnectionsDisplay.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridSelectedEntity2);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(588, 543);
            this.panel2.TabIndex = 0;
            // 
            // gridSelectedEntity2
            // 
            this.gridSelectedEntity2.AllowUserToAddRows = false;
            this.gridSelectedEntity2.AllowUserToDeleteRows = false;
            this.gridSelectedEntity2.BackgroundColor = SystemColors.Window;
            this.gridSelectedEntity2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSelectedEntity2.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.gridSelectedEntity2.ContextMenuStrip = this.contextMenuFindOnly;
            this.gridSelectedEntity2.Dock = DockStyle.Fill;
            this.gridSelectedEntity2.Location = new Point(0, 0);
            this.gridSelectedEntity2.Name = "gridSelectedEntity2";
            this.gridSelectedEntity2.RowHeadersVisible = false;
            this.gridSelectedEntity2.Size = new Size(588, 543);
            this.gridSelectedEntity2.TabIndex = 0;
            this.gridSelectedEntity2.CellClick += new DataGridViewCellEventHandler(this.gridSelectedEntity_CellClick);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Property";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 160;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.HeaderText = "Value";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // toolStrip5
            // 
            this.toolStrip5.Items.AddRange(new ToolStripItem[] {
            this.toolRealm,
            this.comboServiceDomains});
            this.toolStrip5.Location = new Point(0, 0);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.Size = new Size(1392, 28);
            this.toolStrip5.TabIndex = 0;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // toolRealm
            // 
            this.toolRealm.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolRealm.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolRealmOutline,
            this.toolRealmReal,
            this.toolRealmRuntime});
            this.toolRealm.Name = "toolRealm";
            this.toolRealm.Size = new Size(100, 25);
            this.toolRealm.Text = "RUNTIME";
            this.toolRealm.ToolTipText = "Realm of the interconnections";
            // 
            // toolRealmOutline
            // 
            this.toolRealmOutline.Name = "toolRealmOutline";
            this.toolRealmOutline.Size = new Size(220, 26);
            this.toolRealmOutline.Text = "Realm OUTLINE";
            this.toolRealmOutline.Click += new EventHandler(this.toolRealm_Click);
            // 
            // toolRealmReal
            // 
            this.toolRealmReal.Name = "toolRealmReal";
            this.toolRealmReal.Size = new Size(220, 26);
            this.toolRealmReal.Text = "Realm REAL";
            this.toolRealmReal.Click += new EventHandler(this.toolRealm_Click);
            // 
            // toolRealmRuntime
            // 
            this.toolRealmRuntime.Name = "toolRealmRuntime";
            this.toolRealmRuntime.Size = new Size(220, 26);
            this.toolRealmRuntime.Text = "Realm RUNTIME";
            this.toolRealmRuntime.Click += new EventHandler(this.toolRealm_Click);
            // 
            // comboServiceDomains
            // 
            this.comboServiceDomains.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboServiceDomains.Name = "comboServiceDomains";
            this.comboServiceDomains.Size = new Size(200, 28);
            this.comboServiceDomains.ToolTipText = "Service domain";
            this.comboServiceDomains.SelectedIndexChanged += new EventHandler(this.comboServiceDomains_SelectedIndexChanged);
            // 
            // tabApplications
            // 
            this.tabApplications.Controls.Add(this.checkNewLineApps);
            this.tabApplications.Controls.Add(this.dataGridApplications);
            this.tabApplications.Controls.Add(this.toolStrip3);
            this.tabApplications.Location = new Point(4, 25);
            this.tabApplications.Name = "tabApplications";
            this.tabApplications.Size = new Size(1392, 571);
            this.tabApplications.TabIndex = 2;
            this.tabApplications.Text = "Applications";
            this.tabApplications.UseVisualStyleBackColor = true;
            // 
            // checkNewLineApps
            // 
            this.checkNewLineApps.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkNewLineApps.AutoSize = true;
            this.checkNewLineApps.Location = new Point(1230, 4);
            this.checkNewLineApps.Name = "checkNewLineApps";
            this.checkNewLineApps.Size = new Size(150, 20);
            this.checkNewLineApps.TabIndex = 2;
            this.checkNewLineApps.Text = "New line in cells";
            this.checkNewLineApps.UseVisualStyleBackColor = true;
            // 
            // dataGridApplications
            // 
            this.dataGridApplications.AllowUserToAddRows = false;
            this.dataGridApplications.BackgroundColor = SystemColors.Window;
            this.dataGridApplications.ContextMenuStrip = this.contextMenuApplications;
            this.dataGridApplications.Dock = DockStyle.Fill;
            this.dataGridApplications.Location = new Point(0, 28);
            this.dataGridApplications.Name = "dataGridApplications";
            this.dataGridApplications.Size = new Size(1392, 543);
            this.dataGridApplications.TabIndex = 1;
            this.dataGridApplications.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            this.dataGridApplications.CellContentClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.dataGridApplications.CellContentDoubleClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentDoubleClick);
            this.dataGridApplications.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseUp);
            this.dataGridApplications.CellValueChanged += new DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
            this.dataGridApplications.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGrid_ColumnHeaderMouseDoubleClick);
            this.dataGridApplications.CurrentCellChanged += new EventHandler(this.dataGrid_CurrentCellChanged);
            this.dataGridApplications.CurrentCellDirtyStateChanged += new EventHandler(this.dataGrid_CurrentCellDirtyStateChanged);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
            this.togglePropAppl,
            this.buttonRefresh3,
            this.buttonGridColumnsApps});
            this.toolStrip3.Location = new Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(1392, 28);
            this.toolStrip3.TabIndex = 0;
            this.toolStrip3.Text = "toolStrip3";
            this.toolStrip3.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip3_ItemClicked);
            // 
            // togglePropAppl
            // 
            this.togglePropAppl.ImageScaling = ToolStripItemImageScaling.None;
            this.togglePropAppl.Name = "togglePropAppl";
            this.togglePropAppl.Size = new Size(140, 25);
            this.togglePropAppl.Text = "Properties";
            this.togglePropAppl.ToolTipText = "Show the add-on properties";
            this.togglePropAppl.Click += new EventHandler(this.togglePropAppl_Click);
            // 
            // buttonRefresh3
            // 
            this.buttonRefresh3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonRefresh3.Name = "buttonRefresh3";
            this.buttonRefresh3.Size = new Size(60, 25);
            this.buttonRefresh3.Text = "Refresh";
            this.buttonRefresh3.Click += new EventHandler(this.buttonRefresh3_Click);
            // 
            // buttonGridColumnsApps
            // 
            this.buttonGridColumnsApps.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonGridColumnsApps.Name = "buttonGridColumnsApps";
            this.buttonGridColumnsApps.Size = new Size(140, 25);
            this.buttonGridColumnsApps.Text = "GridColumns ...";
            this.buttonGridColumnsApps.ToolTipText = "Choose and filter the columns";
            this.buttonGridColumnsApps.Click += new EventHandler(this.buttonGridColumnsAny_Click);
            // 
            // tabApplVersions
            // 
            this.tabApplVersions.Controls.Add(this.dataGridApplVersions);
            this.tabApplVersions.Controls.Add(this.toolStrip7);
            this.tabApplVersions.Location = new Point(4, 25);
            this.tabApplVersions.Name = "tabApplVersions";
            this.tabApplVersions.Size = new Size(1392, 571);
            this.tabApplVersions.TabIndex = 3;
            this.tabApplVersions.Text = "Application Versions";
            this.tabApplVersions.UseVisualStyleBackColor = true;
            // 
            // dataGridApplVersions
            // 
            this.dataGridApplVersions.AllowUserToAddRows = false;
            this.dataGridApplVersions.BackgroundColor = SystemColors.Window;
            this.dataGridApplVersions.ContextMenuStrip = this.contextMenuFindOnly;
            this.dataGridApplVersions.Dock = DockStyle.Fill;
            this.dataGridApplVersions.Location = new Point(0, 28);
            this.dataGridApplVersions.Name = "dataGridApplVersions";
            this.dataGridApplVersions.Size = new Size(1392, 543);
            this.dataGridApplVersions.TabIndex = 1;
            this.dataGridApplVersions.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            this.dataGridApplVersions.CellContentClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.dataGridApplVersions.CellContentDoubleClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentDoubleClick);
            this.dataGridApplVersions.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseUp);
            this.dataGridApplVersions.CellValueChanged += new DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
            this.dataGridApplVersions.CurrentCellChanged += new EventHandler(this.dataGrid_CurrentCellChanged);
            this.dataGridApplVersions.CurrentCellDirtyStateChanged += new EventHandler(this.dataGrid_CurrentCellDirtyStateChanged);
            // 
            // toolStrip7
            // 
            this.toolStrip7.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel2,
            this.buttonRefresh4,
            this.toolStripLabel3,
            this.buttonGridColumnsVers});
            this.toolStrip7.Location = new Point(0, 0);
            this.toolStrip7.Name = "toolStrip7";
            this.toolStrip7.Size = new Size(1392, 28);
            this.toolStrip7.TabIndex = 0;
            this.toolStrip7.Text = "toolStrip7";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(300, 25);
            this.toolStripLabel2.Text = "Application versions and their deployments";
            // 
            // buttonRefresh4
            // 
            this.buttonRefresh4.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonRefresh4.Name = "buttonRefresh4";
            this.buttonRefresh4.Size = new Size(60, 25);
            this.buttonRefresh4.Text = "Refresh";
            this.buttonRefresh4.Click += new EventHandler(this.buttonRefresh4_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(20, 25);
            this.toolStripLabel3.Text = "  ";
            // 
            // buttonGridColumnsVers
            // 
            this.buttonGridColumnsVers.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonGridColumnsVers.Name = "buttonGridColumnsVers";
            this.buttonGridColumnsVers.Size = new Size(140, 25);
            this.buttonGridColumnsVers.Text = "GridColumns ...";
            this.buttonGridColumnsVers.ToolTipText = "Choose and filter the columns";
            this.buttonGridColumnsVers.Click += new EventHandler(this.buttonGridColumnsAny_Click);
            // 
            // tabComposites
            // 
            this.tabComposites.Controls.Add(this.dataGridComposites);
            this.tabComposites.Controls.Add(this.toolStrip2);
            this.tabComposites.Location = new Point(4, 25);
            this.tabComposites.Name = "tabComposites";
            this.tabComposites.Size = new Size(1392, 571);
            this.tabComposites.TabIndex = 4;
            this.tabComposites.Text = "Composites";
            this.tabComposites.UseVisualStyleBackColor = true;
            // 
            // dataGridComposites
            // 
            this.dataGridComposites.AllowUserToAddRows = false;
            this.dataGridComposites.BackgroundColor = SystemColors.Window;
            this.dataGridComposites.ContextMenuStrip = this.contextMenuFindOnly;
            this.dataGridComposites.Dock = DockStyle.Fill;
            this.dataGridComposites.Location = new Point(0, 28);
            this.dataGridComposites.Name = "dataGridComposites";
            this.dataGridComposites.Size = new Size(1392, 543);
            this.dataGridComposites.TabIndex = 1;
            this.dataGridComposites.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            this.dataGridComposites.CellContentClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.dataGridComposites.CellContentDoubleClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentDoubleClick);
            this.dataGridComposites.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseUp);
            this.dataGridComposites.CellValueChanged += new DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
            this.dataGridComposites.CurrentCellChanged += new EventHandler(this.dataGrid_CurrentCellChanged);
            this.dataGridComposites.CurrentCellDirtyStateChanged += new EventHandler(this.dataGrid_CurrentCellDirtyStateChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.togglePropComp,
            this.toolStripLabel1,
            this.buttonRefresh5,
            this.buttonGridColumnsComps});
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(1392, 28);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // togglePropComp
            // 
            this.togglePropComp.ImageScaling = ToolStripItemImageScaling.None;
            this.togglePropComp.Name = "togglePropComp";
            this.togglePropComp.Size = new Size(140, 25);
            this.togglePropComp.Text = "Properties";
            this.togglePropComp.ToolTipText = "Show the add-on properties";
            this.togglePropComp.Click += new EventHandler(this.togglePropComp_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(200, 25);
            this.toolStripLabel1.Text = "Composite Applications";
            // 
            // buttonRefresh5
            // 
            this.buttonRefresh5.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonRefresh5.Name = "buttonRefresh5";
            this.buttonRefresh5.Size = new Size(60, 25);
            this.buttonRefresh5.Text = "Refresh";
            this.buttonRefresh5.Click += new EventHandler(this.buttonRefresh5_Click);
            // 
            // buttonGridColumnsComps
            // 
            this.buttonGridColumnsComps.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonGridColumnsComps.Name = "buttonGridColumnsComps";
            this.buttonGridColumnsComps.Size = new Size(140, 25);
            this.buttonGridColumnsComps.Text = "GridColumns ...";
            this.buttonGridColumnsComps.ToolTipText = "Choose and filter the columns";
            this.buttonGridColumnsComps.Click += new EventHandler(this.buttonGridColumnsAny_Click);
            // 
            // tabApis
            // 
            this.tabApis.Controls.Add(this.checkNewLineS);
            this.tabApis.Controls.Add(this.dataGridServices);
            this.tabApis.Controls.Add(this.toolStrip8);
            this.tabApis.Location = new Point(4, 25);
            this.tabApis.Name = "tabApis";
            this.tabApis.Size = new Size(1392, 571);
            this.tabApis.TabIndex = 5;
            this.tabApis.Text = "APIs";
            this.tabApis.UseVisualStyleBackColor = true;
            // 
            // checkNewLineS
            // 
            this.checkNewLineS.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkNewLineS.AutoSize = true;
            this.checkNewLineS.Location = new Point(1230, 4);
            this.checkNewLineS.Name = "checkNewLineS";
            this.checkNewLineS.Size = new Size(150, 20);
            this.checkNewLineS.TabIndex = 2;
            this.checkNewLineS.Text = "New line in cells";
            this.checkNewLineS.UseVisualStyleBackColor = true;
            // 
            // dataGridServices
            // 
            this.dataGridServices.AllowUserToAddRows = false;
            this.dataGridServices.BackgroundColor = SystemColors.Window;
            this.dataGridServices.ContextMenuStrip = this.contextMenuFindOnly;
            this.dataGridServices.Dock = DockStyle.Fill;
            this.dataGridServices.Location = new Point(0, 28);
            this.dataGridServices.Name = "dataGridServices";
            this.dataGridServices.Size = new Size(1392, 543);
            this.dataGridServices.TabIndex = 1;
            this.dataGridServices.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            this.dataGridServices.CellContentClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.dataGridServices.CellContentDoubleClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentDoubleClick);
            this.dataGridServices.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseUp);
            this.dataGridServices.CellValueChanged += new DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
            this.dataGridServices.CurrentCellChanged += new EventHandler(this.dataGrid_CurrentCellChanged);
            this.dataGridServices.CurrentCellDirtyStateChanged += new EventHandler(this.dataGrid_CurrentCellDirtyStateChanged);
            // 
            // toolStrip8
            // 
            this.toolStrip8.Items.AddRange(new ToolStripItem[] {
            this.toolSaveSrvExcel,
            this.buttonRefresh6,
            this.buttonGridColumnsApis});
            this.toolStrip8.Location = new Point(0, 0);
            this.toolStrip8.Name = "toolStrip8";
            this.toolStrip8.Size = new Size(1392, 28);
            this.toolStrip8.TabIndex = 0;
            this.toolStrip8.Text = "toolStrip8";
            // 
            // toolSaveSrvExcel
            // 
            this.toolSaveSrvExcel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolSaveSrvExcel.Name = "toolSaveSrvExcel";
            this.toolSaveSrvExcel.Size = new Size(90, 25);
            this.toolSaveSrvExcel.Text = "Save to Excel";
            this.toolSaveSrvExcel.Click += new EventHandler(this.toolSaveSrvExcel_Click);
            // 
            // buttonRefresh6
            // 
            this.buttonRefresh6.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonRefresh6.Name = "buttonRefresh6";
            this.buttonRefresh6.Size = new Size(60, 25);
            this.buttonRefresh6.Text = "Refresh";
            this.buttonRefresh6.Click += new EventHandler(this.buttonRefresh6_Click);
            // 
            // buttonGridColumnsApis
            // 
            this.buttonGridColumnsApis.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonGridColumnsApis.Name = "buttonGridColumnsApis";
            this.buttonGridColumnsApis.Size = new Size(140, 25);
            this.buttonGridColumnsApis.Text = "GridColumns ...";
            this.buttonGridColumnsApis.ToolTipText = "Choose and filter the columns";
            this.buttonGridColumnsApis.Click += new EventHandler(this.buttonGridColumnsAny_Click);
            // 
            // tabControlDisplay
            // 
            this.tabControlDisplay.Controls.Add(this.tabPageOutput);
            this.tabControlDisplay.Controls.Add(this.tabHints);
            this.tabControlDisplay.Dock = DockStyle.Fill;
            this.tabControlDisplay.Location = new Point(0, 0);
            this.tabControlDisplay.Name = "tabControlDisplay";
            this.tabControlDisplay.SelectedIndex = 0;
            this.tabControlDisplay.Size = new Size(1400, 243);
            this.tabControlDisplay.TabIndex = 0;
            // 
            // tabPageOutput
            // 
            this.tabPageOutput.Controls.Add(this.textOutput);
            this.tabPageOutput.Location = new Point(4, 25);
            this.tabPageOutput.Name = "tabPageOutput";
            this.tabPageOutput.Size = new Size(1392, 214);
            this.tabPageOutput.TabIndex = 0;
            this.tabPageOutput.Text = "Output";
            this.tabPageOutput.UseVisualStyleBackColor = true;
            // 
            // textOutput
            // 
            this.textOutput.Dock = DockStyle.Fill;
            this.textOutput.Font = new Font("Consolas", 9F);
            this.textOutput.Location = new Point(0, 0);
            this.textOutput.Multiline = true;
            this.textOutput.Name = "textOutput";
            this.textOutput.ScrollBars = ScrollBars.Both;
            this.textOutput.Size = new Size(1392, 214);
            this.textOutput.TabIndex = 0;
            this.textOutput.WordWrap = false;
            // 
            // tabHints
            // 
            this.tabHints.Controls.Add(this.docBrowser);
            this.tabHints.Controls.Add(this.panelDocRight);
            this.tabHints.Controls.Add(this.panelDocLeft);
            this.tabHints.Controls.Add(this.toolStrip6);
            this.tabHints.Location = new Point(4, 25);
            this.tabHints.Name = "tabHints";
            this.tabHints.Size = new Size(1392, 214);
            this.tabHints.TabIndex = 1;
            this.tabHints.Text = "Documentation";
            this.tabHints.UseVisualStyleBackColor = true;
            // 
            // docBrowser
            // 
            this.docBrowser.Dock = DockStyle.Fill;
            this.docBrowser.Location = new Point(20, 28);
            this.docBrowser.Name = "docBrowser";
            this.docBrowser.Size = new Size(1352, 186);
            this.docBrowser.TabIndex = 3;
            this.docBrowser.NavigationCompleted += new EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>(this.docBrowser_NavigationCompleted);
            // 
            // panelDocRight
            // 
            this.panelDocRight.Dock = DockStyle.Right;
            this.panelDocRight.Location = new Point(1372, 28);
            this.panelDocRight.Name = "panelDocRight";
            this.panelDocRight.Size = new Size(20, 186);
            this.panelDocRight.TabIndex = 2;
            // 
            // panelDocLeft
            // 
            this.panelDocLeft.Dock = DockStyle.Left;
            this.panelDocLeft.Location = new Point(0, 28);
            this.panelDocLeft.Name = "panelDocLeft";
            this.panelDocLeft.Size = new Size(20, 186);
            this.panelDocLeft.TabIndex = 1;
            // 
            // toolStrip6
            // 
            this.toolStrip6.Items.AddRange(new ToolStripItem[] {
            this.buttonDocStart,
            this.buttonDocBack,
            this.buttonDocFwd,
            this.toolStripSeparator5,
            this.buttonDocWider,
            this.buttonDocNarrower,
            this.toolStripSeparator10});
            this.toolStrip6.Location = new Point(0, 0);
            this.toolStrip6.Name = "toolStrip6";
            this.toolStrip6.Size = new Size(1392, 28);
            this.toolStrip6.TabIndex = 0;
            this.toolStrip6.Text = "toolStrip6";
            // 
            // buttonDocStart
            // 
            this.buttonDocStart.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonDocStart.Name = "buttonDocStart";
            this.buttonDocStart.Size = new Size(80, 25);
            this.buttonDocStart.Text = "Start Page";
            this.buttonDocStart.Click += new EventHandler(this.buttonDocContents_Click);
            // 
            // buttonDocBack
            // 
            this.buttonDocBack.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonDocBack.Name = "buttonDocBack";
            this.buttonDocBack.Size = new Size(30, 25);
            this.buttonDocBack.Text = "<";
            this.buttonDocBack.ToolTipText = "Back";
            this.buttonDocBack.Click += new EventHandler(this.buttonDocBack_Click);
            // 
            // buttonDocFwd
            // 
            this.buttonDocFwd.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonDocFwd.Name = "buttonDocFwd";
            this.buttonDocFwd.Size = new Size(30, 25);
            this.buttonDocFwd.Text = ">";
            this.buttonDocFwd.ToolTipText = "Forward";
            this.buttonDocFwd.Click += new EventHandler(this.buttonDocFwd_Click);
            // 
            // buttonDocWider
            // 
            this.buttonDocWider.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonDocWider.Name = "buttonDocWider";
            this.buttonDocWider.Size = new Size(50, 25);
            this.buttonDocWider.Text = "< ... >";
            this.buttonDocWider.ToolTipText = "Wider";
            this.buttonDocWider.Click += new EventHandler(this.buttonDocWider_Click);
            // 
            // buttonDocNarrower
            // 
            this.buttonDocNarrower.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.buttonDocNarrower.Name = "buttonDocNarrower";
            this.buttonDocNarrower.Size = new Size(50, 25);
            this.buttonDocNarrower.Text = "> ... <";
            this.buttonDocNarrower.ToolTipText = "Narrower";
            this.buttonDocNarrower.Click += new EventHandler(this.buttonDocNarrower_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // imgListToggle
            // 
            this.imgListToggle.ColorDepth = ColorDepth.Depth32Bit;
            this.imgListToggle.ImageSize = new Size(45, 24);
            this.imgListToggle.TransparentColor = Color.Transparent;
            this.imgListToggle.Images.Add("off", (Image)resources.GetObject("imgListToggle.off"));
            this.imgListToggle.Images.Add("on", (Image)resources.GetObject("imgListToggle.on"));
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1400, 900);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SoaScape SOA Browser";
            this.Activated += new EventHandler(this.Form1_Activated);
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new EventHandler(this.Form1_Load);
            this.Shown += new EventHandler(this.Form1_Shown);
            this.Resize += new EventHandler(this.Form1_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuApplications.ResumeLayout(false);
            this.contextMenuAssets.ResumeLayout(false);
            this.contextMenuFindOnly.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControlPortfolio.ResumeLayout(false);
            this.tabTree.ResumeLayout(false);
            this.tabTree.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.gridSelectedEntity1)).EndInit();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.tabInterconnections.ResumeLayout(false);
            this.tabInterconnections.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.gridSelectedEntity2)).EndInit();
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.tabApplications.ResumeLayout(false);
            this.tabApplications.PerformLayout();
            ((ISupportInitialize)(this.dataGridApplications)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabApplVersions.ResumeLayout(false);
            this.tabApplVersions.PerformLayout();
            ((ISupportInitialize)(this.dataGridApplVersions)).EndInit();
            this.toolStrip7.ResumeLayout(false);
            this.toolStrip7.PerformLayout();
            this.tabComposites.ResumeLayout(false);
            this.tabComposites.PerformLayout();
            ((ISupportInitialize)(this.dataGridComposites)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabApis.ResumeLayout(false);
            this.tabApis.PerformLayout();
            ((ISupportInitialize)(this.dataGridServices)).EndInit();
            this.toolStrip8.ResumeLayout(false);
            this.toolStrip8.PerformLayout();
            this.tabControlDisplay.ResumeLayout(false);
            this.tabPageOutput.ResumeLayout(false);
            this.tabPageOutput.PerformLayout();
            this.tabHints.ResumeLayout(false);
            this.tabHints.PerformLayout();
            ((ISupportInitialize)(this.docBrowser)).EndInit();
            this.toolStrip6.ResumeLayout(false);
            this.toolStrip6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

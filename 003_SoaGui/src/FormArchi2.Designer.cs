using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;

namespace SoaGui
{
    public partial class FormArchi2
    {
        #region Windows Form Designer generated code

        /// <remarks>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </remarks>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormArchi2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            menuSettings = new System.Windows.Forms.ToolStripDropDownButton();
            menuExportDir = new System.Windows.Forms.ToolStripMenuItem();
            menuA2A = new System.Windows.Forms.ToolStripMenuItem();
            menuSpecial = new System.Windows.Forms.ToolStripMenuItem();
            menuHints = new System.Windows.Forms.ToolStripMenuItem();
            menuMute = new System.Windows.Forms.ToolStripMenuItem();
            menuCheckUuids = new System.Windows.Forms.ToolStripMenuItem();
            soascapeButton = new System.Windows.Forms.ToolStripDropDownButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolImportXml = new System.Windows.Forms.ToolStripButton();
            toolExportXml = new System.Windows.Forms.ToolStripDropDownButton();
            menuExportXmlSubset = new System.Windows.Forms.ToolStripMenuItem();
            menuExportXmlAll = new System.Windows.Forms.ToolStripMenuItem();
            toolExportCSV = new System.Windows.Forms.ToolStripDropDownButton();
            menuExportCsvSubset = new System.Windows.Forms.ToolStripMenuItem();
            menuExportCsvAll = new System.Windows.Forms.ToolStripMenuItem();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            labelDbName = new System.Windows.Forms.ToolStripStatusLabel();
            labelImportFile = new System.Windows.Forms.ToolStripStatusLabel();
            statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            progressBarStatus = new System.Windows.Forms.ToolStripProgressBar();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabExport = new System.Windows.Forms.TabPage();
            splitDashbord = new System.Windows.Forms.SplitContainer();
            panelProcess = new System.Windows.Forms.Panel();
            buttonSubset = new System.Windows.Forms.Button();
            buttonSaveCsv = new System.Windows.Forms.Button();
            buttonSaveXml = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            panelAction = new System.Windows.Forms.Panel();
            checkImportBus = new System.Windows.Forms.CheckBox();
            checkImpIgnoreUuid = new System.Windows.Forms.CheckBox();
            checkImpIgnoreDef = new System.Windows.Forms.CheckBox();
            buttonContinue = new System.Windows.Forms.Button();
            buttonAction = new System.Windows.Forms.Button();
            label3Flow = new System.Windows.Forms.Label();
            label2Flow = new System.Windows.Forms.Label();
            label1Flow = new System.Windows.Forms.Label();
            label4Flow = new System.Windows.Forms.Label();
            splitExport = new System.Windows.Forms.SplitContainer();
            panel9 = new System.Windows.Forms.Panel();
            panel12 = new System.Windows.Forms.Panel();
            pictureConnOverlay = new System.Windows.Forms.PictureBox();
            pictureApiOverlay = new System.Windows.Forms.PictureBox();
            pictureXowns = new System.Windows.Forms.PictureBox();
            pictureXintermediary = new System.Windows.Forms.PictureBox();
            pictureXinfra = new System.Windows.Forms.PictureBox();
            pictureProd = new System.Windows.Forms.PictureBox();
            pictureExport = new System.Windows.Forms.PictureBox();
            panel11 = new System.Windows.Forms.Panel();
            panelConnector = new System.Windows.Forms.Panel();
            comboApp2AppConnRel = new System.Windows.Forms.ComboBox();
            label15 = new System.Windows.Forms.Label();
            checkApp2AppConn = new System.Windows.Forms.CheckBox();
            label7 = new System.Windows.Forms.Label();
            comboRepConnector = new System.Windows.Forms.ComboBox();
            panelChoices = new System.Windows.Forms.Panel();
            btnExpDown = new System.Windows.Forms.Button();
            btnExpUp = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            comboModelExp = new System.Windows.Forms.ComboBox();
            panelInclude = new System.Windows.Forms.Panel();
            checkApiConn = new System.Windows.Forms.CheckBox();
            radioSysSoftware = new System.Windows.Forms.RadioButton();
            radioNode = new System.Windows.Forms.RadioButton();
            checkInfra = new System.Windows.Forms.CheckBox();
            checkIntermediars = new System.Windows.Forms.CheckBox();
            panelAPI = new System.Windows.Forms.Panel();
            panelEndpoints = new System.Windows.Forms.Panel();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            comboEpConsumerRel = new System.Windows.Forms.ComboBox();
            comboRepEndpoints = new System.Windows.Forms.ComboBox();
            comboApp2AppApiRel = new System.Windows.Forms.ComboBox();
            label11 = new System.Windows.Forms.Label();
            labelLine1 = new System.Windows.Forms.Label();
            checkApi2Consumer = new System.Windows.Forms.CheckBox();
            label2 = new System.Windows.Forms.Label();
            comboRepAPI = new System.Windows.Forms.ComboBox();
            checkEndpoints = new System.Windows.Forms.CheckBox();
            comboApiConsumerRel = new System.Windows.Forms.ComboBox();
            checkApp2AppApi = new System.Windows.Forms.CheckBox();
            panelAppl = new System.Windows.Forms.Panel();
            comboRepAppl = new System.Windows.Forms.ComboBox();
            label13 = new System.Windows.Forms.Label();
            checkOwnership = new System.Windows.Forms.CheckBox();
            panelRealm = new System.Windows.Forms.Panel();
            checkRestrictToDomain = new System.Windows.Forms.CheckBox();
            comboServiceDomains = new System.Windows.Forms.ComboBox();
            radioDeployment = new System.Windows.Forms.RadioButton();
            radioOutline = new System.Windows.Forms.RadioButton();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            toolNoDef = new System.Windows.Forms.ToolStripButton();
            toolLastUsed = new System.Windows.Forms.ToolStripButton();
            toolExpDefault = new System.Windows.Forms.ToolStripButton();
            toolImportedDef = new System.Windows.Forms.ToolStripButton();
            toolSaveExpDefault = new System.Windows.Forms.ToolStripButton();
            panel10 = new System.Windows.Forms.Panel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            radioButton1 = new System.Windows.Forms.RadioButton();
            radioButton2 = new System.Windows.Forms.RadioButton();
            label6 = new System.Windows.Forms.Label();
            comboLanguage = new System.Windows.Forms.ComboBox();
            label5 = new System.Windows.Forms.Label();
            comboExportVersion = new System.Windows.Forms.ComboBox();
            textOutput = new System.Windows.Forms.TextBox();
            tabElementsIn = new System.Windows.Forms.TabPage();
            gridArchiElements = new System.Windows.Forms.DataGridView();
            contextMenuFindOnly = new System.Windows.Forms.ContextMenuStrip(components);
            find2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deselect2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panel15 = new System.Windows.Forms.Panel();
            labelNewE = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            labelNotMatchedE = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            labelMatchedE = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            buttonRefreshE = new System.Windows.Forms.Button();
            tabRelationships = new System.Windows.Forms.TabPage();
            gridArchiRelations = new System.Windows.Forms.DataGridView();
            panel14 = new System.Windows.Forms.Panel();
            labelNewR = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            labelMatchedR = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            buttonRefreshR = new System.Windows.Forms.Button();
            tabPropertiesIn = new System.Windows.Forms.TabPage();
            gridArchiProps = new System.Windows.Forms.DataGridView();
            tabInvalidatedElts = new System.Windows.Forms.TabPage();
            gridInvalidatedElts = new System.Windows.Forms.DataGridView();
            panel5 = new System.Windows.Forms.Panel();
            buttonRefreshIE = new System.Windows.Forms.Button();
            tabInvalidatedRels = new System.Windows.Forms.TabPage();
            gridInvalidatedRels = new System.Windows.Forms.DataGridView();
            panel6 = new System.Windows.Forms.Panel();
            buttonRefreshIR = new System.Windows.Forms.Button();
            tabHints = new System.Windows.Forms.TabPage();
            docBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            panel4 = new System.Windows.Forms.Panel();
            panelDocRight = new System.Windows.Forms.Panel();
            panelDocLeft = new System.Windows.Forms.Panel();
            panel1 = new System.Windows.Forms.Panel();
            toolStrip3 = new System.Windows.Forms.ToolStrip();
            buttonDocStart = new System.Windows.Forms.ToolStripButton();
            buttonDoc1 = new System.Windows.Forms.ToolStripButton();
            buttonDoc2 = new System.Windows.Forms.ToolStripButton();
            buttonDoc3 = new System.Windows.Forms.ToolStripButton();
            buttonDoc4 = new System.Windows.Forms.ToolStripButton();
            buttonDocFwd = new System.Windows.Forms.ToolStripButton();
            buttonDocBack = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            buttonDocWider = new System.Windows.Forms.ToolStripButton();
            buttonDocNarrower = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitDashbord).BeginInit();
            splitDashbord.Panel1.SuspendLayout();
            splitDashbord.Panel2.SuspendLayout();
            splitDashbord.SuspendLayout();
            panelProcess.SuspendLayout();
            panelAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitExport).BeginInit();
            splitExport.Panel1.SuspendLayout();
            splitExport.Panel2.SuspendLayout();
            splitExport.SuspendLayout();
            panel9.SuspendLayout();
            panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureConnOverlay).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureApiOverlay).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureXowns).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureXintermediary).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureXinfra).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureProd).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureExport).BeginInit();
            panel11.SuspendLayout();
            panelConnector.SuspendLayout();
            panelChoices.SuspendLayout();
            panelInclude.SuspendLayout();
            panelAPI.SuspendLayout();
            panelEndpoints.SuspendLayout();
            panelAppl.SuspendLayout();
            panelRealm.SuspendLayout();
            toolStrip2.SuspendLayout();
            panel10.SuspendLayout();
            groupBox1.SuspendLayout();
            tabElementsIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridArchiElements).BeginInit();
            contextMenuFindOnly.SuspendLayout();
            panel15.SuspendLayout();
            tabRelationships.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridArchiRelations).BeginInit();
            panel14.SuspendLayout();
            tabPropertiesIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridArchiProps).BeginInit();
            tabInvalidatedElts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridInvalidatedElts).BeginInit();
            panel5.SuspendLayout();
            tabInvalidatedRels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridInvalidatedRels).BeginInit();
            panel6.SuspendLayout();
            tabHints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)docBrowser).BeginInit();
            panel1.SuspendLayout();
            toolStrip3.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuSettings, soascapeButton, toolStripSeparator1, toolImportXml, toolExportXml, toolExportCSV });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(1499, 52);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            toolStrip1.ItemClicked += toolStrip1_ItemClicked;
            // 
            // menuSettings
            // 
            menuSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            menuSettings.BackColor = System.Drawing.Color.Transparent;
            menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuExportDir, menuA2A, menuSpecial, menuHints, menuMute, menuCheckUuids });
            menuSettings.Image = (System.Drawing.Image)resources.GetObject("menuSettings.Image");
            menuSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            menuSettings.Margin = new System.Windows.Forms.Padding(8);
            menuSettings.Name = "menuSettings";
            menuSettings.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            menuSettings.Size = new System.Drawing.Size(129, 36);
            menuSettings.Text = "  && OPTIONS";
            // 
            // menuExportDir
            // 
            menuExportDir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            menuExportDir.Name = "menuExportDir";
            menuExportDir.Size = new System.Drawing.Size(204, 22);
            menuExportDir.Text = "EXPORT DIRECTORY ...";
            menuExportDir.Click += menuExportDir_Click;
            // 
            // menuA2A
            // 
            menuA2A.CheckOnClick = true;
            menuA2A.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            menuA2A.Name = "menuA2A";
            menuA2A.Size = new System.Drawing.Size(204, 22);
            menuA2A.Text = "ENABLE A2A RELATIONS";
            menuA2A.Click += menuA2A_Click;
            // 
            // menuSpecial
            // 
            menuSpecial.CheckOnClick = true;
            menuSpecial.Name = "menuSpecial";
            menuSpecial.Size = new System.Drawing.Size(204, 22);
            menuSpecial.Text = "ENABLE SPECIALS";
            menuSpecial.Click += menuSpecial_Click;
            // 
            // menuHints
            // 
            menuHints.Checked = true;
            menuHints.CheckOnClick = true;
            menuHints.CheckState = System.Windows.Forms.CheckState.Checked;
            menuHints.Name = "menuHints";
            menuHints.Size = new System.Drawing.Size(204, 22);
            menuHints.Text = "SHOW HINTS";
            menuHints.Click += menuHints_Click;
            // 
            // menuMute
            // 
            menuMute.Checked = true;
            menuMute.CheckOnClick = true;
            menuMute.CheckState = System.Windows.Forms.CheckState.Checked;
            menuMute.Name = "menuMute";
            menuMute.Size = new System.Drawing.Size(204, 22);
            menuMute.Text = "MUTE";
            // 
            // menuCheckUuids
            // 
            menuCheckUuids.Name = "menuCheckUuids";
            menuCheckUuids.Size = new System.Drawing.Size(204, 22);
            menuCheckUuids.Text = "CHECK EXPORT UUIDS";
            menuCheckUuids.Click += menuCheckUuids_Click;
            // 
            // soascapeButton
            // 
            soascapeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            soascapeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 19F);
            soascapeButton.ForeColor = System.Drawing.Color.FromArgb(20, 140, 255);
            soascapeButton.Image = Properties.Resources.SoaScape_name_36;
            soascapeButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            soascapeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            soascapeButton.Name = "soascapeButton";
            soascapeButton.Size = new System.Drawing.Size(227, 49);
            soascapeButton.Text = "SOASCAPE";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            toolStripSeparator1.Size = new System.Drawing.Size(6, 52);
            // 
            // toolImportXml
            // 
            toolImportXml.BackColor = System.Drawing.Color.FromArgb(0, 123, 182);
            toolImportXml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolImportXml.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            toolImportXml.ForeColor = System.Drawing.Color.White;
            toolImportXml.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            toolImportXml.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolImportXml.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            toolImportXml.Name = "toolImportXml";
            toolImportXml.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            toolImportXml.Size = new System.Drawing.Size(208, 36);
            toolImportXml.Text = "IMPORT, MERGE && EXPORT (XML)";
            toolImportXml.ToolTipText = "Import an ArchiMate XML file, merge it with SoaScape and export back.";
            toolImportXml.Click += importArchimateXml_Click;
            // 
            // toolExportXml
            // 
            toolExportXml.BackColor = System.Drawing.Color.FromArgb(0, 123, 182);
            toolExportXml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolExportXml.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuExportXmlSubset, menuExportXmlAll });
            toolExportXml.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            toolExportXml.ForeColor = System.Drawing.Color.White;
            toolExportXml.Image = (System.Drawing.Image)resources.GetObject("toolExportXml.Image");
            toolExportXml.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            toolExportXml.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolExportXml.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            toolExportXml.Name = "toolExportXml";
            toolExportXml.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            toolExportXml.Size = new System.Drawing.Size(121, 36);
            toolExportXml.Text = "EXPORT XML ...";
            // 
            // menuExportXmlSubset
            // 
            menuExportXmlSubset.BackColor = System.Drawing.Color.FromArgb(0, 123, 182);
            menuExportXmlSubset.ForeColor = System.Drawing.Color.White;
            menuExportXmlSubset.Name = "menuExportXmlSubset";
            menuExportXmlSubset.Padding = new System.Windows.Forms.Padding(8, 8, 8, 4);
            menuExportXmlSubset.Size = new System.Drawing.Size(275, 32);
            menuExportXmlSubset.Text = "Define a subset first, then export";
            menuExportXmlSubset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            menuExportXmlSubset.Click += menuExportXmlSubset_Click;
            // 
            // menuExportXmlAll
            // 
            menuExportXmlAll.BackColor = System.Drawing.Color.FromArgb(0, 123, 182);
            menuExportXmlAll.ForeColor = System.Drawing.Color.White;
            menuExportXmlAll.Image = Properties.Resources.spacer_8;
            menuExportXmlAll.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            menuExportXmlAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            menuExportXmlAll.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            menuExportXmlAll.Name = "menuExportXmlAll";
            menuExportXmlAll.Padding = new System.Windows.Forms.Padding(8);
            menuExportXmlAll.Size = new System.Drawing.Size(275, 36);
            menuExportXmlAll.Text = "Export all from SoaScape";
            menuExportXmlAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            menuExportXmlAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            menuExportXmlAll.Click += menuExportXmlAll_Click;
            // 
            // toolExportCSV
            // 
            toolExportCSV.BackColor = System.Drawing.Color.FromArgb(0, 123, 182);
            toolExportCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolExportCSV.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuExportCsvSubset, menuExportCsvAll });
            toolExportCSV.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            toolExportCSV.ForeColor = System.Drawing.Color.White;
            toolExportCSV.Image = (System.Drawing.Image)resources.GetObject("toolExportCSV.Image");
            toolExportCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolExportCSV.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            toolExportCSV.Name = "toolExportCSV";
            toolExportCSV.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            toolExportCSV.Size = new System.Drawing.Size(170, 36);
            toolExportCSV.Text = "EXPORT ARCHI® CSV  ...";
            // 
            // menuExportCsvSubset
            // 
            menuExportCsvSubset.BackColor = System.Drawing.Color.FromArgb(0, 123, 182);
            menuExportCsvSubset.ForeColor = System.Drawing.Color.White;
            menuExportCsvSubset.Name = "menuExportCsvSubset";
            menuExportCsvSubset.Padding = new System.Windows.Forms.Padding(8, 8, 8, 4);
            menuExportCsvSubset.Size = new System.Drawing.Size(275, 32);
            menuExportCsvSubset.Text = "Define a subset first, then export";
            menuExportCsvSubset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            menuExportCsvSubset.Click += menuExportCsvSubset_Click;
            // 
            // menuExportCsvAll
            // 
            menuExportCsvAll.BackColor = System.Drawing.Color.FromArgb(0, 123, 182);
            menuExportCsvAll.ForeColor = System.Drawing.Color.White;
            menuExportCsvAll.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            menuExportCsvAll.Name = "menuExportCsvAll";
            menuExportCsvAll.Padding = new System.Windows.Forms.Padding(8, 8, 8, 4);
            menuExportCsvAll.Size = new System.Drawing.Size(275, 32);
            menuExportCsvAll.Text = "Export all from SoaScape";
            menuExportCsvAll.Click += menuExportCsvAll_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { labelDbName, labelImportFile, statusLabel, progressBarStatus });
            statusStrip1.Location = new System.Drawing.Point(0, 1026);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1499, 22);
            statusStrip1.TabIndex = 3;
            statusStrip1.Text = "statusStrip1";
            // 
            // labelDbName
            // 
            labelDbName.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            labelDbName.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            labelDbName.Name = "labelDbName";
            labelDbName.Size = new System.Drawing.Size(28, 17);
            labelDbName.Text = "DB: ";
            // 
            // labelImportFile
            // 
            labelImportFile.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            labelImportFile.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            labelImportFile.Name = "labelImportFile";
            labelImportFile.Size = new System.Drawing.Size(19, 17);
            labelImportFile.Text = "    ";
            // 
            // statusLabel
            // 
            statusLabel.AutoSize = false;
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new System.Drawing.Size(300, 26);
            statusLabel.Text = "         ";
            statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            statusLabel.Visible = false;
            // 
            // progressBarStatus
            // 
            progressBarStatus.Name = "progressBarStatus";
            progressBarStatus.Size = new System.Drawing.Size(100, 25);
            progressBarStatus.Visible = false;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabExport);
            tabControl1.Controls.Add(tabElementsIn);
            tabControl1.Controls.Add(tabRelationships);
            tabControl1.Controls.Add(tabPropertiesIn);
            tabControl1.Controls.Add(tabInvalidatedElts);
            tabControl1.Controls.Add(tabInvalidatedRels);
            tabControl1.Controls.Add(tabHints);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            tabControl1.Location = new System.Drawing.Point(0, 52);
            tabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabControl1.Multiline = true;
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1499, 974);
            tabControl1.TabIndex = 4;
            tabControl1.Selecting += tabControl1_Selecting;
            tabControl1.Selected += tabControl1_Selected;
            // 
            // tabExport
            // 
            tabExport.Controls.Add(splitDashbord);
            tabExport.Font = new System.Drawing.Font("Segoe UI", 9F);
            tabExport.Location = new System.Drawing.Point(4, 26);
            tabExport.Name = "tabExport";
            tabExport.Padding = new System.Windows.Forms.Padding(3);
            tabExport.Size = new System.Drawing.Size(1491, 944);
            tabExport.TabIndex = 7;
            tabExport.Text = "DASHBOARD";
            tabExport.UseVisualStyleBackColor = true;
            // 
            // splitDashbord
            // 
            splitDashbord.BackColor = System.Drawing.Color.Silver;
            splitDashbord.Dock = System.Windows.Forms.DockStyle.Fill;
            splitDashbord.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitDashbord.IsSplitterFixed = true;
            splitDashbord.Location = new System.Drawing.Point(3, 3);
            splitDashbord.Name = "splitDashbord";
            splitDashbord.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitDashbord.Panel1
            // 
            splitDashbord.Panel1.BackColor = System.Drawing.Color.White;
            splitDashbord.Panel1.Controls.Add(panelProcess);
            splitDashbord.Panel1MinSize = 162;
            // 
            // splitDashbord.Panel2
            // 
            splitDashbord.Panel2.Controls.Add(splitExport);
            splitDashbord.Size = new System.Drawing.Size(1485, 938);
            splitDashbord.SplitterDistance = 162;
            splitDashbord.TabIndex = 1;
            // 
            // panelProcess
            // 
            panelProcess.BackgroundImage = Properties.Resources.processLine0;
            panelProcess.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            panelProcess.Controls.Add(buttonSubset);
            panelProcess.Controls.Add(buttonSaveCsv);
            panelProcess.Controls.Add(buttonSaveXml);
            panelProcess.Controls.Add(buttonCancel);
            panelProcess.Controls.Add(panelAction);
            panelProcess.Controls.Add(buttonAction);
            panelProcess.Controls.Add(label3Flow);
            panelProcess.Controls.Add(label2Flow);
            panelProcess.Controls.Add(label1Flow);
            panelProcess.Controls.Add(label4Flow);
            panelProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            panelProcess.Location = new System.Drawing.Point(0, 0);
            panelProcess.Name = "panelProcess";
            panelProcess.Size = new System.Drawing.Size(1485, 162);
            panelProcess.TabIndex = 0;
            panelProcess.Paint += panelProcess_Paint;
            // 
            // buttonSubset
            // 
            buttonSubset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonSubset.BackColor = System.Drawing.Color.Gold;
            buttonSubset.FlatAppearance.BorderSize = 0;
            buttonSubset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Yellow;
            buttonSubset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            buttonSubset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonSubset.ForeColor = System.Drawing.Color.Maroon;
            buttonSubset.Location = new System.Drawing.Point(720, 71);
            buttonSubset.Margin = new System.Windows.Forms.Padding(2);
            buttonSubset.Name = "buttonSubset";
            buttonSubset.Size = new System.Drawing.Size(104, 32);
            buttonSubset.TabIndex = 80;
            buttonSubset.Text = "Subset ...";
            buttonSubset.UseVisualStyleBackColor = false;
            buttonSubset.Click += buttonSubset_Click;
            // 
            // buttonSaveCsv
            // 
            buttonSaveCsv.BackColor = System.Drawing.Color.Gold;
            buttonSaveCsv.FlatAppearance.BorderColor = System.Drawing.Color.White;
            buttonSaveCsv.FlatAppearance.BorderSize = 0;
            buttonSaveCsv.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Yellow;
            buttonSaveCsv.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            buttonSaveCsv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonSaveCsv.ForeColor = System.Drawing.Color.Maroon;
            buttonSaveCsv.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            buttonSaveCsv.Location = new System.Drawing.Point(1027, 109);
            buttonSaveCsv.Margin = new System.Windows.Forms.Padding(2);
            buttonSaveCsv.Name = "buttonSaveCsv";
            buttonSaveCsv.Size = new System.Drawing.Size(106, 32);
            buttonSaveCsv.TabIndex = 15;
            buttonSaveCsv.Text = " Save CSV ...";
            buttonSaveCsv.UseVisualStyleBackColor = false;
            buttonSaveCsv.Click += buttonSaveCsv_Click;
            // 
            // buttonSaveXml
            // 
            buttonSaveXml.BackColor = System.Drawing.Color.Gold;
            buttonSaveXml.FlatAppearance.BorderColor = System.Drawing.Color.White;
            buttonSaveXml.FlatAppearance.BorderSize = 0;
            buttonSaveXml.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Yellow;
            buttonSaveXml.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            buttonSaveXml.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonSaveXml.ForeColor = System.Drawing.Color.Maroon;
            buttonSaveXml.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            buttonSaveXml.Location = new System.Drawing.Point(1027, 71);
            buttonSaveXml.Margin = new System.Windows.Forms.Padding(2);
            buttonSaveXml.Name = "buttonSaveXml";
            buttonSaveXml.Size = new System.Drawing.Size(106, 32);
            buttonSaveXml.TabIndex = 14;
            buttonSaveXml.Text = " Save XML ...";
            buttonSaveXml.UseVisualStyleBackColor = false;
            buttonSaveXml.Click += buttonSaveXml_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.BackColor = System.Drawing.Color.Gold;
            buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            buttonCancel.FlatAppearance.BorderSize = 0;
            buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Yellow;
            buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonCancel.ForeColor = System.Drawing.Color.Maroon;
            buttonCancel.Location = new System.Drawing.Point(1374, 102);
            buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(99, 32);
            buttonCancel.TabIndex = 13;
            buttonCancel.Text = "CANCEL";
            buttonCancel.UseVisualStyleBackColor = false;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // panelAction
            // 
            panelAction.BackColor = System.Drawing.Color.Wheat;
            panelAction.Controls.Add(checkImportBus);
            panelAction.Controls.Add(checkImpIgnoreUuid);
            panelAction.Controls.Add(checkImpIgnoreDef);
            panelAction.Controls.Add(buttonContinue);
            panelAction.Location = new System.Drawing.Point(382, 60);
            panelAction.Margin = new System.Windows.Forms.Padding(2);
            panelAction.Name = "panelAction";
            panelAction.Size = new System.Drawing.Size(334, 97);
            panelAction.TabIndex = 12;
            // 
            // checkImportBus
            // 
            checkImportBus.AutoSize = true;
            checkImportBus.ForeColor = System.Drawing.Color.Maroon;
            checkImportBus.Location = new System.Drawing.Point(11, 59);
            checkImportBus.Name = "checkImportBus";
            checkImportBus.Size = new System.Drawing.Size(148, 19);
            checkImportBus.TabIndex = 77;
            checkImportBus.Text = "Use B. Units Ownership";
            checkImportBus.UseVisualStyleBackColor = true;
            checkImportBus.CheckedChanged += checkOwnership_CheckedChanged;
            // 
            // checkImpIgnoreUuid
            // 
            checkImpIgnoreUuid.AutoSize = true;
            checkImpIgnoreUuid.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkImpIgnoreUuid.ForeColor = System.Drawing.Color.Maroon;
            checkImpIgnoreUuid.Location = new System.Drawing.Point(11, 34);
            checkImpIgnoreUuid.Name = "checkImpIgnoreUuid";
            checkImpIgnoreUuid.Size = new System.Drawing.Size(111, 19);
            checkImpIgnoreUuid.TabIndex = 78;
            checkImpIgnoreUuid.Text = "Match by Name";
            checkImpIgnoreUuid.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkImpIgnoreUuid.UseVisualStyleBackColor = true;
            checkImpIgnoreUuid.CheckedChanged += checkImpIgnoreUuid_CheckedChanged;
            // 
            // checkImpIgnoreDef
            // 
            checkImpIgnoreDef.AutoSize = true;
            checkImpIgnoreDef.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkImpIgnoreDef.ForeColor = System.Drawing.Color.Maroon;
            checkImpIgnoreDef.Location = new System.Drawing.Point(11, 7);
            checkImpIgnoreDef.Name = "checkImpIgnoreDef";
            checkImpIgnoreDef.Size = new System.Drawing.Size(189, 19);
            checkImpIgnoreDef.TabIndex = 75;
            checkImpIgnoreDef.Text = "Ignore Imported SoaScape info";
            checkImpIgnoreDef.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkImpIgnoreDef.UseVisualStyleBackColor = true;
            checkImpIgnoreDef.CheckedChanged += checkImpIgnoreDef_CheckedChanged;
            // 
            // buttonContinue
            // 
            buttonContinue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonContinue.BackColor = System.Drawing.Color.Gold;
            buttonContinue.FlatAppearance.BorderSize = 0;
            buttonContinue.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Yellow;
            buttonContinue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            buttonContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonContinue.ForeColor = System.Drawing.Color.Maroon;
            buttonContinue.Location = new System.Drawing.Point(232, 61);
            buttonContinue.Margin = new System.Windows.Forms.Padding(2);
            buttonContinue.Name = "buttonContinue";
            buttonContinue.Size = new System.Drawing.Size(97, 30);
            buttonContinue.TabIndex = 0;
            buttonContinue.Text = "Continue";
            buttonContinue.UseVisualStyleBackColor = false;
            buttonContinue.Click += loadAndMerge_Click;
            // 
            // buttonAction
            // 
            buttonAction.BackColor = System.Drawing.Color.Gold;
            buttonAction.FlatAppearance.BorderColor = System.Drawing.Color.White;
            buttonAction.FlatAppearance.BorderSize = 0;
            buttonAction.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Yellow;
            buttonAction.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orange;
            buttonAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonAction.ForeColor = System.Drawing.Color.Maroon;
            buttonAction.Location = new System.Drawing.Point(92, 67);
            buttonAction.Margin = new System.Windows.Forms.Padding(2);
            buttonAction.Name = "buttonAction";
            buttonAction.Size = new System.Drawing.Size(104, 32);
            buttonAction.TabIndex = 11;
            buttonAction.Text = "Open XML ...";
            buttonAction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonAction.UseVisualStyleBackColor = false;
            buttonAction.Click += buttonAction_Click;
            // 
            // label3Flow
            // 
            label3Flow.AutoSize = true;
            label3Flow.Location = new System.Drawing.Point(676, 9);
            label3Flow.Margin = new System.Windows.Forms.Padding(0);
            label3Flow.Name = "label3Flow";
            label3Flow.Size = new System.Drawing.Size(126, 15);
            label3Flow.TabIndex = 9;
            label3Flow.Text = "Review Merge Options";
            label3Flow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2Flow
            // 
            label2Flow.AutoSize = true;
            label2Flow.Location = new System.Drawing.Point(358, 9);
            label2Flow.Margin = new System.Windows.Forms.Padding(0);
            label2Flow.Name = "label2Flow";
            label2Flow.Size = new System.Drawing.Size(120, 15);
            label2Flow.TabIndex = 8;
            label2Flow.Text = "Select Merge Options";
            label2Flow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1Flow
            // 
            label1Flow.AutoSize = true;
            label1Flow.Location = new System.Drawing.Point(53, 9);
            label1Flow.Margin = new System.Windows.Forms.Padding(0);
            label1Flow.Name = "label1Flow";
            label1Flow.Size = new System.Drawing.Size(75, 15);
            label1Flow.TabIndex = 7;
            label1Flow.Text = "Select Model";
            label1Flow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4Flow
            // 
            label4Flow.AutoSize = true;
            label4Flow.Location = new System.Drawing.Point(999, 9);
            label4Flow.Margin = new System.Windows.Forms.Padding(0);
            label4Flow.Name = "label4Flow";
            label4Flow.Size = new System.Drawing.Size(121, 15);
            label4Flow.TabIndex = 10;
            label4Flow.Text = "Export Merged Model";
            label4Flow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // splitExport
            // 
            splitExport.BackColor = System.Drawing.Color.Silver;
            splitExport.Dock = System.Windows.Forms.DockStyle.Fill;
            splitExport.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitExport.IsSplitterFixed = true;
            splitExport.Location = new System.Drawing.Point(0, 0);
            splitExport.Name = "splitExport";
            // 
            // splitExport.Panel1
            // 
            splitExport.Panel1.Controls.Add(panel9);
            splitExport.Panel1.Controls.Add(panel10);
            splitExport.Panel1.Font = new System.Drawing.Font("Segoe UI", 9F);
            splitExport.Panel1MinSize = 1042;
            // 
            // splitExport.Panel2
            // 
            splitExport.Panel2.Controls.Add(textOutput);
            splitExport.Size = new System.Drawing.Size(1485, 772);
            splitExport.SplitterDistance = 1043;
            splitExport.TabIndex = 0;
            // 
            // panel9
            // 
            panel9.Controls.Add(panel12);
            panel9.Controls.Add(panel11);
            panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            panel9.Location = new System.Drawing.Point(0, 80);
            panel9.Name = "panel9";
            panel9.Size = new System.Drawing.Size(1043, 692);
            panel9.TabIndex = 50;
            // 
            // panel12
            // 
            panel12.BackColor = System.Drawing.Color.White;
            panel12.Controls.Add(pictureConnOverlay);
            panel12.Controls.Add(pictureApiOverlay);
            panel12.Controls.Add(pictureXowns);
            panel12.Controls.Add(pictureXintermediary);
            panel12.Controls.Add(pictureXinfra);
            panel12.Controls.Add(pictureProd);
            panel12.Controls.Add(pictureExport);
            panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            panel12.Location = new System.Drawing.Point(500, 0);
            panel12.MinimumSize = new System.Drawing.Size(542, 500);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(543, 692);
            panel12.TabIndex = 50;
            // 
            // pictureConnOverlay
            // 
            pictureConnOverlay.Location = new System.Drawing.Point(66, 300);
            pictureConnOverlay.Name = "pictureConnOverlay";
            pictureConnOverlay.Size = new System.Drawing.Size(35, 28);
            pictureConnOverlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureConnOverlay.TabIndex = 55;
            pictureConnOverlay.TabStop = false;
            pictureConnOverlay.Visible = false;
            // 
            // pictureApiOverlay
            // 
            pictureApiOverlay.Location = new System.Drawing.Point(65, 228);
            pictureApiOverlay.Name = "pictureApiOverlay";
            pictureApiOverlay.Size = new System.Drawing.Size(35, 28);
            pictureApiOverlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureApiOverlay.TabIndex = 54;
            pictureApiOverlay.TabStop = false;
            pictureApiOverlay.Visible = false;
            // 
            // pictureXowns
            // 
            pictureXowns.BackColor = System.Drawing.Color.Transparent;
            pictureXowns.Image = Properties.Resources.not_in_A;
            pictureXowns.Location = new System.Drawing.Point(101, 11);
            pictureXowns.Name = "pictureXowns";
            pictureXowns.Size = new System.Drawing.Size(171, 167);
            pictureXowns.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureXowns.TabIndex = 51;
            pictureXowns.TabStop = false;
            pictureXowns.Visible = false;
            // 
            // pictureXintermediary
            // 
            pictureXintermediary.BackColor = System.Drawing.Color.Transparent;
            pictureXintermediary.Image = Properties.Resources.not_in_A;
            pictureXintermediary.Location = new System.Drawing.Point(294, 182);
            pictureXintermediary.Name = "pictureXintermediary";
            pictureXintermediary.Size = new System.Drawing.Size(171, 167);
            pictureXintermediary.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureXintermediary.TabIndex = 52;
            pictureXintermediary.TabStop = false;
            pictureXintermediary.Visible = false;
            // 
            // pictureXinfra
            // 
            pictureXinfra.BackColor = System.Drawing.Color.Transparent;
            pictureXinfra.Image = Properties.Resources.not_in_A;
            pictureXinfra.Location = new System.Drawing.Point(294, 9);
            pictureXinfra.Name = "pictureXinfra";
            pictureXinfra.Size = new System.Drawing.Size(171, 167);
            pictureXinfra.TabIndex = 53;
            pictureXinfra.TabStop = false;
            pictureXinfra.Visible = false;
            // 
            // pictureProd
            // 
            pictureProd.Image = Properties.Resources.stdProd;
            pictureProd.Location = new System.Drawing.Point(490, 136);
            pictureProd.Name = "pictureProd";
            pictureProd.Size = new System.Drawing.Size(16, 16);
            pictureProd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureProd.TabIndex = 50;
            pictureProd.TabStop = false;
            pictureProd.Visible = false;
            // 
            // pictureExport
            // 
            pictureExport.BackColor = System.Drawing.Color.White;
            pictureExport.Image = Properties.Resources.blank;
            pictureExport.InitialImage = Properties.Resources.blank;
            pictureExport.Location = new System.Drawing.Point(0, 0);
            pictureExport.MaximumSize = new System.Drawing.Size(542, 500);
            pictureExport.MinimumSize = new System.Drawing.Size(542, 500);
            pictureExport.Name = "pictureExport";
            pictureExport.Size = new System.Drawing.Size(542, 500);
            pictureExport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureExport.TabIndex = 49;
            pictureExport.TabStop = false;
            // 
            // panel11
            // 
            panel11.BackColor = System.Drawing.SystemColors.ControlLight;
            panel11.Controls.Add(panelConnector);
            panel11.Controls.Add(panelChoices);
            panel11.Controls.Add(panelInclude);
            panel11.Controls.Add(panelAPI);
            panel11.Controls.Add(panelAppl);
            panel11.Controls.Add(panelRealm);
            panel11.Controls.Add(toolStrip2);
            panel11.Dock = System.Windows.Forms.DockStyle.Left;
            panel11.Location = new System.Drawing.Point(0, 0);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(500, 692);
            panel11.TabIndex = 49;
            // 
            // panelConnector
            // 
            panelConnector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelConnector.BackColor = System.Drawing.Color.Transparent;
            panelConnector.Controls.Add(comboApp2AppConnRel);
            panelConnector.Controls.Add(label15);
            panelConnector.Controls.Add(checkApp2AppConn);
            panelConnector.Controls.Add(label7);
            panelConnector.Controls.Add(comboRepConnector);
            panelConnector.Location = new System.Drawing.Point(2, 386);
            panelConnector.Margin = new System.Windows.Forms.Padding(0);
            panelConnector.Name = "panelConnector";
            panelConnector.Size = new System.Drawing.Size(494, 112);
            panelConnector.TabIndex = 77;
            // 
            // comboApp2AppConnRel
            // 
            comboApp2AppConnRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            comboApp2AppConnRel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboApp2AppConnRel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            comboApp2AppConnRel.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboApp2AppConnRel.ForeColor = System.Drawing.Color.Navy;
            comboApp2AppConnRel.FormattingEnabled = true;
            comboApp2AppConnRel.Location = new System.Drawing.Point(294, 65);
            comboApp2AppConnRel.Name = "comboApp2AppConnRel";
            comboApp2AppConnRel.Size = new System.Drawing.Size(194, 23);
            comboApp2AppConnRel.TabIndex = 89;
            comboApp2AppConnRel.SelectedIndexChanged += comboApp2AppConnRel_SelectedIndexChanged;
            // 
            // label15
            // 
            label15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label15.Location = new System.Drawing.Point(14, 55);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(435, 2);
            label15.TabIndex = 88;
            // 
            // checkApp2AppConn
            // 
            checkApp2AppConn.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkApp2AppConn.Location = new System.Drawing.Point(7, 67);
            checkApp2AppConn.Name = "checkApp2AppConn";
            checkApp2AppConn.Size = new System.Drawing.Size(217, 27);
            checkApp2AppConn.TabIndex = 87;
            checkApp2AppConn.Text = "App ↔ App Relation";
            checkApp2AppConn.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkApp2AppConn.UseVisualStyleBackColor = true;
            checkApp2AppConn.CheckedChanged += checkApp2AppConn_CheckedChanged;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(5, 14);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(86, 15);
            label7.TabIndex = 64;
            label7.Text = "Representation";
            // 
            // comboRepConnector
            // 
            comboRepConnector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            comboRepConnector.BackColor = System.Drawing.Color.Cornsilk;
            comboRepConnector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboRepConnector.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            comboRepConnector.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboRepConnector.ForeColor = System.Drawing.Color.Navy;
            comboRepConnector.FormattingEnabled = true;
            comboRepConnector.Location = new System.Drawing.Point(256, 14);
            comboRepConnector.Name = "comboRepConnector";
            comboRepConnector.Size = new System.Drawing.Size(232, 23);
            comboRepConnector.TabIndex = 63;
            comboRepConnector.SelectedIndexChanged += comboRepConnector_SelectedIndexChanged;
            // 
            // panelChoices
            // 
            panelChoices.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelChoices.Controls.Add(btnExpDown);
            panelChoices.Controls.Add(btnExpUp);
            panelChoices.Controls.Add(label3);
            panelChoices.Controls.Add(comboModelExp);
            panelChoices.Location = new System.Drawing.Point(2, 300);
            panelChoices.Name = "panelChoices";
            panelChoices.Size = new System.Drawing.Size(494, 100);
            panelChoices.TabIndex = 79;
            // 
            // btnExpDown
            // 
            btnExpDown.BackColor = System.Drawing.Color.White;
            btnExpDown.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnExpDown.FlatAppearance.BorderSize = 0;
            btnExpDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnExpDown.Image = (System.Drawing.Image)resources.GetObject("btnExpDown.Image");
            btnExpDown.Location = new System.Drawing.Point(285, 70);
            btnExpDown.Name = "btnExpDown";
            btnExpDown.Size = new System.Drawing.Size(30, 14);
            btnExpDown.TabIndex = 75;
            btnExpDown.UseVisualStyleBackColor = false;
            btnExpDown.Click += btnModelDown_Click;
            // 
            // btnExpUp
            // 
            btnExpUp.BackColor = System.Drawing.Color.White;
            btnExpUp.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnExpUp.FlatAppearance.BorderSize = 0;
            btnExpUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnExpUp.Image = (System.Drawing.Image)resources.GetObject("btnExpUp.Image");
            btnExpUp.Location = new System.Drawing.Point(285, 50);
            btnExpUp.Name = "btnExpUp";
            btnExpUp.Size = new System.Drawing.Size(30, 14);
            btnExpUp.TabIndex = 74;
            btnExpUp.UseVisualStyleBackColor = false;
            btnExpUp.Click += btnModelUp_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            label3.Location = new System.Drawing.Point(4, 12);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(238, 15);
            label3.TabIndex = 73;
            label3.Text = "Specific \"Component && Connector\" Choices";
            // 
            // comboModelExp
            // 
            comboModelExp.BackColor = System.Drawing.Color.White;
            comboModelExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboModelExp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            comboModelExp.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            comboModelExp.ForeColor = System.Drawing.Color.Navy;
            comboModelExp.FormattingEnabled = true;
            comboModelExp.Location = new System.Drawing.Point(8, 48);
            comboModelExp.Name = "comboModelExp";
            comboModelExp.Size = new System.Drawing.Size(271, 27);
            comboModelExp.TabIndex = 72;
            comboModelExp.SelectedIndexChanged += comboModel_SelectedIndexChanged;
            // 
            // panelInclude
            // 
            panelInclude.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelInclude.Controls.Add(checkApiConn);
            panelInclude.Controls.Add(radioSysSoftware);
            panelInclude.Controls.Add(radioNode);
            panelInclude.Controls.Add(checkInfra);
            panelInclude.Controls.Add(checkIntermediars);
            panelInclude.Location = new System.Drawing.Point(5, 133);
            panelInclude.Margin = new System.Windows.Forms.Padding(0);
            panelInclude.Name = "panelInclude";
            panelInclude.Size = new System.Drawing.Size(489, 107);
            panelInclude.TabIndex = 78;
            // 
            // checkApiConn
            // 
            checkApiConn.AutoSize = true;
            checkApiConn.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkApiConn.Checked = true;
            checkApiConn.CheckState = System.Windows.Forms.CheckState.Checked;
            checkApiConn.Font = new System.Drawing.Font("Segoe UI Light", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            checkApiConn.ForeColor = System.Drawing.Color.DarkRed;
            checkApiConn.Location = new System.Drawing.Point(5, 64);
            checkApiConn.Name = "checkApiConn";
            checkApiConn.Size = new System.Drawing.Size(193, 19);
            checkApiConn.TabIndex = 84;
            checkApiConn.Text = "Include APIs and Connectors";
            checkApiConn.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkApiConn.UseVisualStyleBackColor = true;
            checkApiConn.CheckedChanged += checkApiConn_CheckedChanged;
            // 
            // radioSysSoftware
            // 
            radioSysSoftware.AutoSize = true;
            radioSysSoftware.Location = new System.Drawing.Point(314, 36);
            radioSysSoftware.Name = "radioSysSoftware";
            radioSysSoftware.Size = new System.Drawing.Size(112, 19);
            radioSysSoftware.TabIndex = 79;
            radioSysSoftware.Text = "System Software";
            radioSysSoftware.UseVisualStyleBackColor = true;
            radioSysSoftware.CheckedChanged += radioSysSoftware_CheckedChanged;
            // 
            // radioNode
            // 
            radioNode.AutoSize = true;
            radioNode.Checked = true;
            radioNode.Location = new System.Drawing.Point(233, 36);
            radioNode.Name = "radioNode";
            radioNode.Size = new System.Drawing.Size(54, 19);
            radioNode.TabIndex = 78;
            radioNode.TabStop = true;
            radioNode.Text = "Node";
            radioNode.UseVisualStyleBackColor = true;
            radioNode.CheckedChanged += radioSysSoftware_CheckedChanged;
            // 
            // checkInfra
            // 
            checkInfra.AutoSize = true;
            checkInfra.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkInfra.Font = new System.Drawing.Font("Segoe UI Light", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            checkInfra.Location = new System.Drawing.Point(5, 5);
            checkInfra.Name = "checkInfra";
            checkInfra.Size = new System.Drawing.Size(152, 19);
            checkInfra.TabIndex = 77;
            checkInfra.Text = "Include Infrastructure";
            checkInfra.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkInfra.UseVisualStyleBackColor = true;
            checkInfra.CheckedChanged += checkInfra_CheckedChanged;
            // 
            // checkIntermediars
            // 
            checkIntermediars.AutoSize = true;
            checkIntermediars.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkIntermediars.Font = new System.Drawing.Font("Segoe UI Light", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            checkIntermediars.Location = new System.Drawing.Point(5, 34);
            checkIntermediars.Name = "checkIntermediars";
            checkIntermediars.Size = new System.Drawing.Size(158, 19);
            checkIntermediars.TabIndex = 76;
            checkIntermediars.Text = "Include Intermediaries";
            checkIntermediars.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkIntermediars.UseVisualStyleBackColor = true;
            checkIntermediars.CheckedChanged += checkIntermediairs_CheckedChanged;
            // 
            // panelAPI
            // 
            panelAPI.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelAPI.Controls.Add(panelEndpoints);
            panelAPI.Controls.Add(comboApp2AppApiRel);
            panelAPI.Controls.Add(label11);
            panelAPI.Controls.Add(labelLine1);
            panelAPI.Controls.Add(checkApi2Consumer);
            panelAPI.Controls.Add(label2);
            panelAPI.Controls.Add(comboRepAPI);
            panelAPI.Controls.Add(checkEndpoints);
            panelAPI.Controls.Add(comboApiConsumerRel);
            panelAPI.Controls.Add(checkApp2AppApi);
            panelAPI.Location = new System.Drawing.Point(0, 329);
            panelAPI.Name = "panelAPI";
            panelAPI.Size = new System.Drawing.Size(496, 282);
            panelAPI.TabIndex = 68;
            // 
            // panelEndpoints
            // 
            panelEndpoints.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelEndpoints.Controls.Add(label9);
            panelEndpoints.Controls.Add(label8);
            panelEndpoints.Controls.Add(comboEpConsumerRel);
            panelEndpoints.Controls.Add(comboRepEndpoints);
            panelEndpoints.Location = new System.Drawing.Point(3, 127);
            panelEndpoints.Name = "panelEndpoints";
            panelEndpoints.Size = new System.Drawing.Size(489, 95);
            panelEndpoints.TabIndex = 87;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(7, 57);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(175, 15);
            label9.TabIndex = 86;
            label9.Text = "Endpoint ↔ Consumer Relation ";
            label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(7, 13);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(137, 15);
            label8.TabIndex = 85;
            label8.Text = "Endpoint Representation";
            // 
            // comboEpConsumerRel
            // 
            comboEpConsumerRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            comboEpConsumerRel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboEpConsumerRel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            comboEpConsumerRel.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboEpConsumerRel.ForeColor = System.Drawing.Color.Navy;
            comboEpConsumerRel.FormattingEnabled = true;
            comboEpConsumerRel.Location = new System.Drawing.Point(289, 54);
            comboEpConsumerRel.Name = "comboEpConsumerRel";
            comboEpConsumerRel.Size = new System.Drawing.Size(194, 23);
            comboEpConsumerRel.TabIndex = 84;
            comboEpConsumerRel.SelectedIndexChanged += comboEpConsumerRel_SelectedIndexChanged;
            // 
            // comboRepEndpoints
            // 
            comboRepEndpoints.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            comboRepEndpoints.BackColor = System.Drawing.Color.Cornsilk;
            comboRepEndpoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboRepEndpoints.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            comboRepEndpoints.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboRepEndpoints.ForeColor = System.Drawing.Color.Navy;
            comboRepEndpoints.FormattingEnabled = true;
            comboRepEndpoints.Location = new System.Drawing.Point(251, 11);
            comboRepEndpoints.Name = "comboRepEndpoints";
            comboRepEndpoints.Size = new System.Drawing.Size(232, 23);
            comboRepEndpoints.TabIndex = 83;
            comboRepEndpoints.SelectedIndexChanged += comboRepEndpoints_SelectedIndexChanged;
            // 
            // comboApp2AppApiRel
            // 
            comboApp2AppApiRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            comboApp2AppApiRel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboApp2AppApiRel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            comboApp2AppApiRel.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboApp2AppApiRel.ForeColor = System.Drawing.Color.Navy;
            comboApp2AppApiRel.FormattingEnabled = true;
            comboApp2AppApiRel.Location = new System.Drawing.Point(292, 240);
            comboApp2AppApiRel.Name = "comboApp2AppApiRel";
            comboApp2AppApiRel.Size = new System.Drawing.Size(198, 23);
            comboApp2AppApiRel.TabIndex = 86;
            comboApp2AppApiRel.SelectedIndexChanged += comboApp2AppApiRel_SelectedIndexChanged;
            // 
            // label11
            // 
            label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label11.Location = new System.Drawing.Point(10, 230);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(435, 2);
            label11.TabIndex = 85;
            // 
            // labelLine1
            // 
            labelLine1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            labelLine1.Location = new System.Drawing.Point(10, 93);
            labelLine1.Name = "labelLine1";
            labelLine1.Size = new System.Drawing.Size(435, 2);
            labelLine1.TabIndex = 84;
            // 
            // checkApi2Consumer
            // 
            checkApi2Consumer.AutoSize = true;
            checkApi2Consumer.Location = new System.Drawing.Point(9, 53);
            checkApi2Consumer.Name = "checkApi2Consumer";
            checkApi2Consumer.Size = new System.Drawing.Size(164, 19);
            checkApi2Consumer.TabIndex = 83;
            checkApi2Consumer.Text = "API ↔ Consumer Relation ";
            checkApi2Consumer.UseVisualStyleBackColor = true;
            checkApi2Consumer.CheckedChanged += checkApi2Consumer_CheckedChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 13);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(155, 15);
            label2.TabIndex = 80;
            label2.Text = "API Representation";
            // 
            // comboRepAPI
            // 
            comboRepAPI.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            comboRepAPI.BackColor = System.Drawing.Color.Cornsilk;
            comboRepAPI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboRepAPI.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            comboRepAPI.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboRepAPI.ForeColor = System.Drawing.Color.Navy;
            comboRepAPI.FormattingEnabled = true;
            comboRepAPI.Location = new System.Drawing.Point(258, 10);
            comboRepAPI.Name = "comboRepAPI";
            comboRepAPI.Size = new System.Drawing.Size(232, 23);
            comboRepAPI.TabIndex = 79;
            comboRepAPI.SelectedIndexChanged += comboRepAPI_SelectedIndexChanged;
            // 
            // checkEndpoints
            // 
            checkEndpoints.AutoSize = true;
            checkEndpoints.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkEndpoints.Location = new System.Drawing.Point(10, 94);
            checkEndpoints.Name = "checkEndpoints";
            checkEndpoints.Size = new System.Drawing.Size(121, 19);
            checkEndpoints.TabIndex = 76;
            checkEndpoints.Text = "Include Endpoints";
            checkEndpoints.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkEndpoints.UseVisualStyleBackColor = true;
            checkEndpoints.CheckedChanged += checkEndpoints_CheckedChanged;
            // 
            // comboApiConsumerRel
            // 
            comboApiConsumerRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            comboApiConsumerRel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboApiConsumerRel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            comboApiConsumerRel.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboApiConsumerRel.ForeColor = System.Drawing.Color.Navy;
            comboApiConsumerRel.FormattingEnabled = true;
            comboApiConsumerRel.Location = new System.Drawing.Point(257, 50);
            comboApiConsumerRel.Name = "comboApiConsumerRel";
            comboApiConsumerRel.Size = new System.Drawing.Size(233, 23);
            comboApiConsumerRel.TabIndex = 74;
            comboApiConsumerRel.SelectedIndexChanged += comboApiConsumerRel_SelectedIndexChanged;
            // 
            // checkApp2AppApi
            // 
            checkApp2AppApi.AutoSize = true;
            checkApp2AppApi.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkApp2AppApi.Location = new System.Drawing.Point(9, 240);
            checkApp2AppApi.Name = "checkApp2AppApi";
            checkApp2AppApi.Size = new System.Drawing.Size(132, 19);
            checkApp2AppApi.TabIndex = 73;
            checkApp2AppApi.Text = "App ↔ App Relation";
            checkApp2AppApi.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkApp2AppApi.UseVisualStyleBackColor = true;
            checkApp2AppApi.CheckedChanged += checkApp2AppApi_CheckedChanged;
            // 
            // panelAppl
            // 
            panelAppl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelAppl.BackColor = System.Drawing.Color.Transparent;
            panelAppl.Controls.Add(comboRepAppl);
            panelAppl.Controls.Add(label13);
            panelAppl.Controls.Add(checkOwnership);
            panelAppl.Location = new System.Drawing.Point(3, 600);
            panelAppl.Margin = new System.Windows.Forms.Padding(0);
            panelAppl.Name = "panelAppl";
            panelAppl.Size = new System.Drawing.Size(494, 94);
            panelAppl.TabIndex = 81;
            // 
            // comboRepAppl
            // 
            comboRepAppl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            comboRepAppl.BackColor = System.Drawing.Color.Cornsilk;
            comboRepAppl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboRepAppl.Enabled = false;
            comboRepAppl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            comboRepAppl.Font = new System.Drawing.Font("Segoe UI", 9F);
            comboRepAppl.ForeColor = System.Drawing.Color.Navy;
            comboRepAppl.FormattingEnabled = true;
            comboRepAppl.Items.AddRange(new object[] { "Application Component" });
            comboRepAppl.Location = new System.Drawing.Point(229, 17);
            comboRepAppl.Name = "comboRepAppl";
            comboRepAppl.Size = new System.Drawing.Size(258, 23);
            comboRepAppl.TabIndex = 75;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(5, 20);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(86, 15);
            label13.TabIndex = 74;
            label13.Text = "Representation";
            // 
            // checkOwnership
            // 
            checkOwnership.AutoSize = true;
            checkOwnership.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkOwnership.Location = new System.Drawing.Point(8, 57);
            checkOwnership.Name = "checkOwnership";
            checkOwnership.Size = new System.Drawing.Size(143, 19);
            checkOwnership.TabIndex = 73;
            checkOwnership.Text = "Include Business Units";
            checkOwnership.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkOwnership.UseVisualStyleBackColor = true;
            checkOwnership.CheckedChanged += checkOwnership_CheckedChanged;
            // 
            // panelRealm
            // 
            panelRealm.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelRealm.Controls.Add(checkRestrictToDomain);
            panelRealm.Controls.Add(comboServiceDomains);
            panelRealm.Controls.Add(radioDeployment);
            panelRealm.Controls.Add(radioOutline);
            panelRealm.Location = new System.Drawing.Point(0, 53);
            panelRealm.Name = "panelRealm";
            panelRealm.Size = new System.Drawing.Size(494, 77);
            panelRealm.TabIndex = 80;
            // 
            // checkRestrictToDomain
            // 
            checkRestrictToDomain.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            checkRestrictToDomain.Location = new System.Drawing.Point(232, 11);
            checkRestrictToDomain.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkRestrictToDomain.Name = "checkRestrictToDomain";
            checkRestrictToDomain.Size = new System.Drawing.Size(161, 24);
            checkRestrictToDomain.TabIndex = 87;
            checkRestrictToDomain.Text = "Restrict to domain";
            checkRestrictToDomain.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            checkRestrictToDomain.UseVisualStyleBackColor = true;
            checkRestrictToDomain.CheckedChanged += checkRestrictToDomain_CheckedChanged;
            // 
            // comboServiceDomains
            // 
            comboServiceDomains.BackColor = System.Drawing.Color.White;
            comboServiceDomains.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboServiceDomains.FormattingEnabled = true;
            comboServiceDomains.Location = new System.Drawing.Point(234, 40);
            comboServiceDomains.Name = "comboServiceDomains";
            comboServiceDomains.Size = new System.Drawing.Size(196, 23);
            comboServiceDomains.TabIndex = 86;
            comboServiceDomains.SelectedIndexChanged += comboServiceDomains_SelectedIndexChanged;
            // 
            // radioDeployment
            // 
            radioDeployment.AutoSize = true;
            radioDeployment.Checked = true;
            radioDeployment.Font = new System.Drawing.Font("Segoe UI", 9F);
            radioDeployment.Location = new System.Drawing.Point(8, 44);
            radioDeployment.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            radioDeployment.Name = "radioDeployment";
            radioDeployment.Size = new System.Drawing.Size(76, 19);
            radioDeployment.TabIndex = 85;
            radioDeployment.TabStop = true;
            radioDeployment.Text = "RUNTIME";
            radioDeployment.UseVisualStyleBackColor = true;
            radioDeployment.CheckedChanged += radioExchangeRealm_CheckedChanged;
            // 
            // radioOutline
            // 
            radioOutline.AutoSize = true;
            radioOutline.Font = new System.Drawing.Font("Segoe UI", 9F);
            radioOutline.Location = new System.Drawing.Point(8, 10);
            radioOutline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            radioOutline.Name = "radioOutline";
            radioOutline.Size = new System.Drawing.Size(148, 19);
            radioOutline.TabIndex = 84;
            radioOutline.Text = "FUNCTIONAL (Outline)";
            radioOutline.UseVisualStyleBackColor = true;
            radioOutline.CheckedChanged += radioExchangeRealm_CheckedChanged;
            // 
            // toolStrip2
            // 
            toolStrip2.BackColor = System.Drawing.SystemColors.ControlLight;
            toolStrip2.Font = new System.Drawing.Font("Segoe UI", 9F);
            toolStrip2.ImageScalingSize = new System.Drawing.Size(28, 28);
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolNoDef, toolLastUsed, toolExpDefault, toolImportedDef, toolSaveExpDefault });
            toolStrip2.Location = new System.Drawing.Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            toolStrip2.Size = new System.Drawing.Size(500, 49);
            toolStrip2.TabIndex = 59;
            toolStrip2.Text = "toolStrip2";
            // 
            // toolNoDef
            // 
            toolNoDef.BackColor = System.Drawing.Color.LightGray;
            toolNoDef.CheckOnClick = true;
            toolNoDef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolNoDef.Image = Properties.Resources.erase_28;
            toolNoDef.ImageTransparentColor = System.Drawing.Color.Red;
            toolNoDef.Margin = new System.Windows.Forms.Padding(0, 1, 6, 2);
            toolNoDef.Name = "toolNoDef";
            toolNoDef.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            toolNoDef.Size = new System.Drawing.Size(40, 38);
            toolNoDef.ToolTipText = "Exclude SoaScape export definitions from the file";
            toolNoDef.CheckedChanged += toolNoDef_CheckedChanged;
            // 
            // toolLastUsed
            // 
            toolLastUsed.BackColor = System.Drawing.Color.FromArgb(20, 140, 255);
            toolLastUsed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolLastUsed.ForeColor = System.Drawing.Color.White;
            toolLastUsed.Image = (System.Drawing.Image)resources.GetObject("toolLastUsed.Image");
            toolLastUsed.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolLastUsed.Margin = new System.Windows.Forms.Padding(0, 0, 4, 1);
            toolLastUsed.Name = "toolLastUsed";
            toolLastUsed.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            toolLastUsed.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            toolLastUsed.Size = new System.Drawing.Size(68, 40);
            toolLastUsed.Text = "Last Export";
            toolLastUsed.Click += toolLastUsed_Click;
            // 
            // toolExpDefault
            // 
            toolExpDefault.BackColor = System.Drawing.Color.FromArgb(20, 140, 255);
            toolExpDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolExpDefault.Font = new System.Drawing.Font("Segoe UI", 9F);
            toolExpDefault.ForeColor = System.Drawing.Color.White;
            toolExpDefault.Image = (System.Drawing.Image)resources.GetObject("toolExpDefault.Image");
            toolExpDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolExpDefault.Margin = new System.Windows.Forms.Padding(0, 0, 4, 1);
            toolExpDefault.Name = "toolExpDefault";
            toolExpDefault.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            toolExpDefault.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            toolExpDefault.Size = new System.Drawing.Size(49, 40);
            toolExpDefault.Text = "Default";
            toolExpDefault.Click += toolExpDefault_Click;
            // 
            // toolImportedDef
            // 
            toolImportedDef.BackColor = System.Drawing.Color.FromArgb(20, 140, 255);
            toolImportedDef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolImportedDef.ForeColor = System.Drawing.Color.White;
            toolImportedDef.Image = (System.Drawing.Image)resources.GetObject("toolImportedDef.Image");
            toolImportedDef.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolImportedDef.Margin = new System.Windows.Forms.Padding(0, 0, 4, 1);
            toolImportedDef.Name = "toolImportedDef";
            toolImportedDef.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            toolImportedDef.Size = new System.Drawing.Size(60, 40);
            toolImportedDef.Text = "Imported";
            toolImportedDef.Click += toolImportedDef_Click;
            // 
            // toolSaveExpDefault
            // 
            toolSaveExpDefault.BackColor = System.Drawing.Color.Wheat;
            toolSaveExpDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolSaveExpDefault.ForeColor = System.Drawing.Color.White;
            toolSaveExpDefault.Image = Properties.Resources.save_icon_28;
            toolSaveExpDefault.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            toolSaveExpDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolSaveExpDefault.Margin = new System.Windows.Forms.Padding(20, 1, 8, 0);
            toolSaveExpDefault.Name = "toolSaveExpDefault";
            toolSaveExpDefault.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            toolSaveExpDefault.Size = new System.Drawing.Size(50, 40);
            toolSaveExpDefault.ToolTipText = "Save the current choices as default";
            toolSaveExpDefault.Click += toolSaveExpDefault_Click;
            // 
            // panel10
            // 
            panel10.BackColor = System.Drawing.SystemColors.ControlLight;
            panel10.Controls.Add(groupBox1);
            panel10.Controls.Add(label6);
            panel10.Controls.Add(comboLanguage);
            panel10.Controls.Add(label5);
            panel10.Controls.Add(comboExportVersion);
            panel10.Dock = System.Windows.Forms.DockStyle.Top;
            panel10.Location = new System.Drawing.Point(0, 0);
            panel10.Name = "panel10";
            panel10.Size = new System.Drawing.Size(1043, 80);
            panel10.TabIndex = 49;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(radioButton1);
            groupBox1.Controls.Add(radioButton2);
            groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            groupBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            groupBox1.Location = new System.Drawing.Point(234, 4);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(447, 70);
            groupBox1.TabIndex = 56;
            groupBox1.TabStop = false;
            groupBox1.Text = "Properties";
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            radioButton1.Location = new System.Drawing.Point(106, 38);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(204, 19);
            radioButton1.TabIndex = 1;
            radioButton1.TabStop = true;
            radioButton1.Text = "ArchiMate OVERWRITES SoaScape";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            radioButton2.Location = new System.Drawing.Point(107, 10);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(204, 19);
            radioButton2.TabIndex = 0;
            radioButton2.Text = "SoaScape OVERWRITES ArchiMate";
            radioButton2.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(798, 47);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(59, 15);
            label6.TabIndex = 55;
            label6.Text = "Language";
            // 
            // comboLanguage
            // 
            comboLanguage.Font = new System.Drawing.Font("Segoe UI", 8F);
            comboLanguage.FormattingEnabled = true;
            comboLanguage.Items.AddRange(new object[] { "en", "nl", "hr" });
            comboLanguage.Location = new System.Drawing.Point(899, 44);
            comboLanguage.Name = "comboLanguage";
            comboLanguage.Size = new System.Drawing.Size(88, 21);
            comboLanguage.TabIndex = 54;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(798, 10);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(45, 15);
            label5.TabIndex = 53;
            label5.Text = "Version";
            // 
            // comboExportVersion
            // 
            comboExportVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboExportVersion.Font = new System.Drawing.Font("Segoe UI", 8F);
            comboExportVersion.FormattingEnabled = true;
            comboExportVersion.Items.AddRange(new object[] { "2.1", "3.1" });
            comboExportVersion.Location = new System.Drawing.Point(899, 7);
            comboExportVersion.Name = "comboExportVersion";
            comboExportVersion.Size = new System.Drawing.Size(88, 21);
            comboExportVersion.TabIndex = 52;
            // 
            // textOutput
            // 
            textOutput.BackColor = System.Drawing.SystemColors.ControlLight;
            textOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            textOutput.Location = new System.Drawing.Point(0, 0);
            textOutput.Multiline = true;
            textOutput.Name = "textOutput";
            textOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            textOutput.Size = new System.Drawing.Size(438, 772);
            textOutput.TabIndex = 19;
            // 
            // tabElementsIn
            // 
            tabElementsIn.BackColor = System.Drawing.Color.FloralWhite;
            tabElementsIn.Controls.Add(gridArchiElements);
            tabElementsIn.Controls.Add(panel15);
            tabElementsIn.Font = new System.Drawing.Font("Segoe UI", 9F);
            tabElementsIn.ForeColor = System.Drawing.SystemColors.ControlText;
            tabElementsIn.Location = new System.Drawing.Point(4, 26);
            tabElementsIn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabElementsIn.Name = "tabElementsIn";
            tabElementsIn.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabElementsIn.Size = new System.Drawing.Size(1491, 944);
            tabElementsIn.TabIndex = 0;
            tabElementsIn.Text = "ELEMENTS";
            // 
            // gridArchiElements
            // 
            gridArchiElements.AllowUserToAddRows = false;
            gridArchiElements.AllowUserToDeleteRows = false;
            gridArchiElements.AllowUserToOrderColumns = true;
            gridArchiElements.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            gridArchiElements.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            gridArchiElements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            gridArchiElements.ColumnHeadersHeight = 22;
            gridArchiElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridArchiElements.ContextMenuStrip = contextMenuFindOnly;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.SeaShell;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            gridArchiElements.DefaultCellStyle = dataGridViewCellStyle2;
            gridArchiElements.Dock = System.Windows.Forms.DockStyle.Fill;
            gridArchiElements.Location = new System.Drawing.Point(3, 54);
            gridArchiElements.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gridArchiElements.Name = "gridArchiElements";
            gridArchiElements.ReadOnly = true;
            gridArchiElements.RowHeadersWidth = 51;
            gridArchiElements.RowTemplate.Height = 24;
            gridArchiElements.Size = new System.Drawing.Size(1485, 886);
            gridArchiElements.TabIndex = 2;
            // 
            // contextMenuFindOnly
            // 
            contextMenuFindOnly.ImageScalingSize = new System.Drawing.Size(20, 20);
            contextMenuFindOnly.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { find2MenuItem, deselect2MenuItem });
            contextMenuFindOnly.Name = "contextMenuFindOnly";
            contextMenuFindOnly.Size = new System.Drawing.Size(216, 48);
            // 
            // find2MenuItem
            // 
            find2MenuItem.Name = "find2MenuItem";
            find2MenuItem.Size = new System.Drawing.Size(215, 22);
            find2MenuItem.Text = "Find ...";
            find2MenuItem.Click += find2MenuItem_Click;
            // 
            // deselect2MenuItem
            // 
            deselect2MenuItem.Name = "deselect2MenuItem";
            deselect2MenuItem.Size = new System.Drawing.Size(215, 22);
            deselect2MenuItem.Text = "Deselect all (search results)";
            deselect2MenuItem.Click += deselect2MenuItem_Click;
            // 
            // panel15
            // 
            panel15.BackColor = System.Drawing.SystemColors.Control;
            panel15.Controls.Add(labelNewE);
            panel15.Controls.Add(label12);
            panel15.Controls.Add(labelNotMatchedE);
            panel15.Controls.Add(label10);
            panel15.Controls.Add(labelMatchedE);
            panel15.Controls.Add(label4);
            panel15.Controls.Add(label1);
            panel15.Controls.Add(buttonRefreshE);
            panel15.Dock = System.Windows.Forms.DockStyle.Top;
            panel15.Font = new System.Drawing.Font("Segoe UI", 9F);
            panel15.Location = new System.Drawing.Point(3, 4);
            panel15.Name = "panel15";
            panel15.Size = new System.Drawing.Size(1485, 50);
            panel15.TabIndex = 1;
            // 
            // labelNewE
            // 
            labelNewE.AutoSize = true;
            labelNewE.Location = new System.Drawing.Point(545, 16);
            labelNewE.Name = "labelNewE";
            labelNewE.Size = new System.Drawing.Size(144, 15);
            labelNewE.TabIndex = 41;
            labelNewE.Text = "New (added by SoaScape)";
            // 
            // label12
            // 
            label12.BackColor = System.Drawing.Color.Pink;
            label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            label12.Location = new System.Drawing.Point(495, 18);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(44, 17);
            label12.TabIndex = 40;
            // 
            // labelNotMatchedE
            // 
            labelNotMatchedE.AutoSize = true;
            labelNotMatchedE.Location = new System.Drawing.Point(325, 16);
            labelNotMatchedE.Name = "labelNotMatchedE";
            labelNotMatchedE.Size = new System.Drawing.Size(77, 15);
            labelNotMatchedE.TabIndex = 39;
            labelNotMatchedE.Text = "Not matched";
            // 
            // label10
            // 
            label10.BackColor = System.Drawing.Color.Gray;
            label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            label10.Location = new System.Drawing.Point(275, 18);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(44, 17);
            label10.TabIndex = 38;
            // 
            // labelMatchedE
            // 
            labelMatchedE.AutoSize = true;
            labelMatchedE.Location = new System.Drawing.Point(131, 16);
            labelMatchedE.Name = "labelMatchedE";
            labelMatchedE.Size = new System.Drawing.Size(54, 15);
            labelMatchedE.TabIndex = 37;
            labelMatchedE.Text = "Matched";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            label4.Location = new System.Drawing.Point(18, 11);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(33, 17);
            label4.TabIndex = 36;
            label4.Text = "Key:";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.LightYellow;
            label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            label1.Location = new System.Drawing.Point(81, 18);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(44, 17);
            label1.TabIndex = 35;
            // 
            // buttonRefreshE
            // 
            buttonRefreshE.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonRefreshE.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            buttonRefreshE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonRefreshE.Image = Properties.Resources.refresh_24;
            buttonRefreshE.Location = new System.Drawing.Point(1437, 6);
            buttonRefreshE.Margin = new System.Windows.Forms.Padding(0);
            buttonRefreshE.Name = "buttonRefreshE";
            buttonRefreshE.Size = new System.Drawing.Size(42, 37);
            buttonRefreshE.TabIndex = 34;
            buttonRefreshE.UseVisualStyleBackColor = true;
            buttonRefreshE.Click += buttonRefreshE_Click;
            // 
            // tabRelationships
            // 
            tabRelationships.BackColor = System.Drawing.Color.Yellow;
            tabRelationships.Controls.Add(gridArchiRelations);
            tabRelationships.Controls.Add(panel14);
            tabRelationships.Font = new System.Drawing.Font("Segoe UI", 9F);
            tabRelationships.Location = new System.Drawing.Point(4, 26);
            tabRelationships.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabRelationships.Name = "tabRelationships";
            tabRelationships.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabRelationships.Size = new System.Drawing.Size(1491, 944);
            tabRelationships.TabIndex = 2;
            tabRelationships.Text = "RELATIONSHIPS";
            tabRelationships.UseVisualStyleBackColor = true;
            // 
            // gridArchiRelations
            // 
            gridArchiRelations.AllowUserToAddRows = false;
            gridArchiRelations.AllowUserToDeleteRows = false;
            gridArchiRelations.AllowUserToOrderColumns = true;
            gridArchiRelations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            gridArchiRelations.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            gridArchiRelations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridArchiRelations.ContextMenuStrip = contextMenuFindOnly;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            gridArchiRelations.DefaultCellStyle = dataGridViewCellStyle3;
            gridArchiRelations.Dock = System.Windows.Forms.DockStyle.Fill;
            gridArchiRelations.Location = new System.Drawing.Point(3, 54);
            gridArchiRelations.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gridArchiRelations.Name = "gridArchiRelations";
            gridArchiRelations.RowHeadersWidth = 51;
            gridArchiRelations.RowTemplate.Height = 24;
            gridArchiRelations.Size = new System.Drawing.Size(1485, 886);
            gridArchiRelations.TabIndex = 1;
            // 
            // panel14
            // 
            panel14.BackColor = System.Drawing.SystemColors.Control;
            panel14.Controls.Add(labelNewR);
            panel14.Controls.Add(label14);
            panel14.Controls.Add(labelMatchedR);
            panel14.Controls.Add(label18);
            panel14.Controls.Add(label19);
            panel14.Controls.Add(buttonRefreshR);
            panel14.Dock = System.Windows.Forms.DockStyle.Top;
            panel14.Location = new System.Drawing.Point(3, 4);
            panel14.Name = "panel14";
            panel14.Size = new System.Drawing.Size(1485, 50);
            panel14.TabIndex = 0;
            // 
            // labelNewR
            // 
            labelNewR.AutoSize = true;
            labelNewR.Location = new System.Drawing.Point(299, 15);
            labelNewR.Name = "labelNewR";
            labelNewR.Size = new System.Drawing.Size(144, 15);
            labelNewR.TabIndex = 48;
            labelNewR.Text = "New (added by SoaScape)";
            // 
            // label14
            // 
            label14.BackColor = System.Drawing.Color.Pink;
            label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            label14.Location = new System.Drawing.Point(249, 18);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(44, 17);
            label14.TabIndex = 47;
            // 
            // labelMatchedR
            // 
            labelMatchedR.AutoSize = true;
            labelMatchedR.Location = new System.Drawing.Point(131, 13);
            labelMatchedR.Name = "labelMatchedR";
            labelMatchedR.Size = new System.Drawing.Size(54, 15);
            labelMatchedR.TabIndex = 44;
            labelMatchedR.Text = "Matched";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            label18.Location = new System.Drawing.Point(16, 10);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(33, 17);
            label18.TabIndex = 43;
            label18.Text = "Key:";
            // 
            // label19
            // 
            label19.BackColor = System.Drawing.Color.LightYellow;
            label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            label19.Location = new System.Drawing.Point(81, 16);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(44, 17);
            label19.TabIndex = 42;
            // 
            // buttonRefreshR
            // 
            buttonRefreshR.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonRefreshR.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            buttonRefreshR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonRefreshR.Image = Properties.Resources.refresh_24;
            buttonRefreshR.Location = new System.Drawing.Point(1437, 6);
            buttonRefreshR.Margin = new System.Windows.Forms.Padding(0);
            buttonRefreshR.Name = "buttonRefreshR";
            buttonRefreshR.Size = new System.Drawing.Size(42, 37);
            buttonRefreshR.TabIndex = 34;
            buttonRefreshR.UseVisualStyleBackColor = true;
            buttonRefreshR.Click += buttonRefreshR_Click;
            // 
            // tabPropertiesIn
            // 
            tabPropertiesIn.BackColor = System.Drawing.Color.Yellow;
            tabPropertiesIn.Controls.Add(gridArchiProps);
            tabPropertiesIn.Font = new System.Drawing.Font("Segoe UI", 9F);
            tabPropertiesIn.Location = new System.Drawing.Point(4, 26);
            tabPropertiesIn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabPropertiesIn.Name = "tabPropertiesIn";
            tabPropertiesIn.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabPropertiesIn.Size = new System.Drawing.Size(1491, 944);
            tabPropertiesIn.TabIndex = 1;
            tabPropertiesIn.Text = "Defined Properties";
            tabPropertiesIn.UseVisualStyleBackColor = true;
            // 
            // gridArchiProps
            // 
            gridArchiProps.AllowDrop = true;
            gridArchiProps.AllowUserToAddRows = false;
            gridArchiProps.AllowUserToDeleteRows = false;
            gridArchiProps.AllowUserToOrderColumns = true;
            gridArchiProps.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            gridArchiProps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridArchiProps.ContextMenuStrip = contextMenuFindOnly;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            gridArchiProps.DefaultCellStyle = dataGridViewCellStyle4;
            gridArchiProps.Dock = System.Windows.Forms.DockStyle.Fill;
            gridArchiProps.Location = new System.Drawing.Point(3, 4);
            gridArchiProps.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gridArchiProps.Name = "gridArchiProps";
            gridArchiProps.ReadOnly = true;
            gridArchiProps.RowHeadersWidth = 51;
            gridArchiProps.RowTemplate.Height = 24;
            gridArchiProps.Size = new System.Drawing.Size(1485, 936);
            gridArchiProps.TabIndex = 1;
            // 
            // tabInvalidatedElts
            // 
            tabInvalidatedElts.Controls.Add(gridInvalidatedElts);
            tabInvalidatedElts.Controls.Add(panel5);
            tabInvalidatedElts.Font = new System.Drawing.Font("Segoe UI", 9F);
            tabInvalidatedElts.Location = new System.Drawing.Point(4, 26);
            tabInvalidatedElts.Name = "tabInvalidatedElts";
            tabInvalidatedElts.Size = new System.Drawing.Size(1491, 944);
            tabInvalidatedElts.TabIndex = 8;
            tabInvalidatedElts.Text = "Discarded Elements";
            tabInvalidatedElts.UseVisualStyleBackColor = true;
            // 
            // gridInvalidatedElts
            // 
            gridInvalidatedElts.AllowUserToAddRows = false;
            gridInvalidatedElts.AllowUserToDeleteRows = false;
            gridInvalidatedElts.AllowUserToOrderColumns = true;
            gridInvalidatedElts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            gridInvalidatedElts.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Wheat;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            gridInvalidatedElts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            gridInvalidatedElts.ColumnHeadersHeight = 22;
            gridInvalidatedElts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridInvalidatedElts.ContextMenuStrip = contextMenuFindOnly;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.SeaShell;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            gridInvalidatedElts.DefaultCellStyle = dataGridViewCellStyle6;
            gridInvalidatedElts.Dock = System.Windows.Forms.DockStyle.Fill;
            gridInvalidatedElts.Location = new System.Drawing.Point(0, 50);
            gridInvalidatedElts.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gridInvalidatedElts.Name = "gridInvalidatedElts";
            gridInvalidatedElts.ReadOnly = true;
            gridInvalidatedElts.RowHeadersWidth = 51;
            gridInvalidatedElts.RowTemplate.Height = 24;
            gridInvalidatedElts.Size = new System.Drawing.Size(1491, 894);
            gridInvalidatedElts.TabIndex = 5;
            // 
            // panel5
            // 
            panel5.BackColor = System.Drawing.SystemColors.Control;
            panel5.Controls.Add(buttonRefreshIE);
            panel5.Dock = System.Windows.Forms.DockStyle.Top;
            panel5.Font = new System.Drawing.Font("Segoe UI", 9F);
            panel5.Location = new System.Drawing.Point(0, 0);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(1491, 50);
            panel5.TabIndex = 4;
            // 
            // buttonRefreshIE
            // 
            buttonRefreshIE.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonRefreshIE.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            buttonRefreshIE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonRefreshIE.Image = Properties.Resources.refresh_24;
            buttonRefreshIE.Location = new System.Drawing.Point(1443, 6);
            buttonRefreshIE.Margin = new System.Windows.Forms.Padding(0);
            buttonRefreshIE.Name = "buttonRefreshIE";
            buttonRefreshIE.Size = new System.Drawing.Size(42, 37);
            buttonRefreshIE.TabIndex = 34;
            buttonRefreshIE.UseVisualStyleBackColor = true;
            buttonRefreshIE.Click += buttonRefreshIE_Click;
            // 
            // tabInvalidatedRels
            // 
            tabInvalidatedRels.Controls.Add(gridInvalidatedRels);
            tabInvalidatedRels.Controls.Add(panel6);
            tabInvalidatedRels.Font = new System.Drawing.Font("Segoe UI", 9F);
            tabInvalidatedRels.Location = new System.Drawing.Point(4, 26);
            tabInvalidatedRels.Name = "tabInvalidatedRels";
            tabInvalidatedRels.Size = new System.Drawing.Size(1491, 944);
            tabInvalidatedRels.TabIndex = 9;
            tabInvalidatedRels.Text = "Discarded Relationships";
            tabInvalidatedRels.UseVisualStyleBackColor = true;
            // 
            // gridInvalidatedRels
            // 
            gridInvalidatedRels.AllowUserToAddRows = false;
            gridInvalidatedRels.AllowUserToDeleteRows = false;
            gridInvalidatedRels.AllowUserToOrderColumns = true;
            gridInvalidatedRels.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            gridInvalidatedRels.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            gridInvalidatedRels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridInvalidatedRels.ContextMenuStrip = contextMenuFindOnly;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            gridInvalidatedRels.DefaultCellStyle = dataGridViewCellStyle7;
            gridInvalidatedRels.Dock = System.Windows.Forms.DockStyle.Fill;
            gridInvalidatedRels.Location = new System.Drawing.Point(0, 50);
            gridInvalidatedRels.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gridInvalidatedRels.Name = "gridInvalidatedRels";
            gridInvalidatedRels.RowHeadersWidth = 51;
            gridInvalidatedRels.RowTemplate.Height = 24;
            gridInvalidatedRels.Size = new System.Drawing.Size(1491, 894);
            gridInvalidatedRels.TabIndex = 6;
            // 
            // panel6
            // 
            panel6.BackColor = System.Drawing.SystemColors.Control;
            panel6.Controls.Add(buttonRefreshIR);
            panel6.Dock = System.Windows.Forms.DockStyle.Top;
            panel6.Font = new System.Drawing.Font("Segoe UI", 9F);
            panel6.Location = new System.Drawing.Point(0, 0);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(1491, 50);
            panel6.TabIndex = 5;
            // 
            // buttonRefreshIR
            // 
            buttonRefreshIR.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonRefreshIR.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            buttonRefreshIR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonRefreshIR.Image = Properties.Resources.refresh_24;
            buttonRefreshIR.Location = new System.Drawing.Point(1443, 6);
            buttonRefreshIR.Margin = new System.Windows.Forms.Padding(0);
            buttonRefreshIR.Name = "buttonRefreshIR";
            buttonRefreshIR.Size = new System.Drawing.Size(42, 37);
            buttonRefreshIR.TabIndex = 34;
            buttonRefreshIR.UseVisualStyleBackColor = true;
            buttonRefreshIR.Click += buttonRefreshIR_Click;
            // 
            // tabHints
            // 
            tabHints.Controls.Add(docBrowser);
            tabHints.Controls.Add(panel4);
            tabHints.Controls.Add(panelDocRight);
            tabHints.Controls.Add(panelDocLeft);
            tabHints.Controls.Add(panel1);
            tabHints.Font = new System.Drawing.Font("Segoe UI", 9F);
            tabHints.Location = new System.Drawing.Point(4, 26);
            tabHints.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHints.Name = "tabHints";
            tabHints.Size = new System.Drawing.Size(1491, 944);
            tabHints.TabIndex = 6;
            tabHints.Text = "INSTRUCTIONS";
            tabHints.UseVisualStyleBackColor = true;
            // 
            // docBrowser
            // 
            docBrowser.AllowExternalDrop = true;
            docBrowser.CreationProperties = null;
            docBrowser.DefaultBackgroundColor = System.Drawing.Color.White;
            docBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            docBrowser.Location = new System.Drawing.Point(20, 56);
            docBrowser.Name = "docBrowser";
            docBrowser.Size = new System.Drawing.Size(1451, 856);
            docBrowser.TabIndex = 5;
            docBrowser.ZoomFactor = 1D;
            docBrowser.NavigationStarting += docBrowser_NavigationStarting;
            docBrowser.NavigationCompleted += docBrowser_NavigationCompleted;
            // 
            // panel4
            // 
            panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel4.Location = new System.Drawing.Point(20, 912);
            panel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(1451, 32);
            panel4.TabIndex = 4;
            // 
            // panelDocRight
            // 
            panelDocRight.BackColor = System.Drawing.Color.White;
            panelDocRight.Dock = System.Windows.Forms.DockStyle.Right;
            panelDocRight.Location = new System.Drawing.Point(1471, 56);
            panelDocRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panelDocRight.Name = "panelDocRight";
            panelDocRight.Size = new System.Drawing.Size(20, 888);
            panelDocRight.TabIndex = 3;
            // 
            // panelDocLeft
            // 
            panelDocLeft.BackColor = System.Drawing.Color.White;
            panelDocLeft.Dock = System.Windows.Forms.DockStyle.Left;
            panelDocLeft.Location = new System.Drawing.Point(0, 56);
            panelDocLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panelDocLeft.Name = "panelDocLeft";
            panelDocLeft.Size = new System.Drawing.Size(20, 888);
            panelDocLeft.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Controls.Add(toolStrip3);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1491, 56);
            panel1.TabIndex = 1;
            // 
            // toolStrip3
            // 
            toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { buttonDocStart, buttonDoc1, buttonDoc2, buttonDoc3, buttonDoc4, buttonDocFwd, buttonDocBack, toolStripSeparator2, buttonDocWider, buttonDocNarrower, toolStripSeparator3 });
            toolStrip3.Location = new System.Drawing.Point(0, 0);
            toolStrip3.Name = "toolStrip3";
            toolStrip3.Size = new System.Drawing.Size(1491, 49);
            toolStrip3.TabIndex = 1;
            toolStrip3.Text = "toolStrip3";
            // 
            // buttonDocStart
            // 
            buttonDocStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            buttonDocStart.Image = (System.Drawing.Image)resources.GetObject("buttonDocStart.Image");
            buttonDocStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDocStart.Margin = new System.Windows.Forms.Padding(20, 10, 5, 5);
            buttonDocStart.Name = "buttonDocStart";
            buttonDocStart.Size = new System.Drawing.Size(64, 34);
            buttonDocStart.Text = "Start Page";
            buttonDocStart.Click += buttonDoc_Click;
            // 
            // buttonDoc1
            // 
            buttonDoc1.Image = Properties.Resources.video;
            buttonDoc1.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDoc1.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
            buttonDoc1.Name = "buttonDoc1";
            buttonDoc1.Padding = new System.Windows.Forms.Padding(5);
            buttonDoc1.Size = new System.Drawing.Size(95, 34);
            buttonDoc1.Text = "Scenario 1";
            buttonDoc1.Click += buttonDoc_Click;
            // 
            // buttonDoc2
            // 
            buttonDoc2.Image = Properties.Resources.video;
            buttonDoc2.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDoc2.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
            buttonDoc2.Name = "buttonDoc2";
            buttonDoc2.Padding = new System.Windows.Forms.Padding(5);
            buttonDoc2.Size = new System.Drawing.Size(95, 34);
            buttonDoc2.Text = "Scenario 2";
            buttonDoc2.Click += buttonDoc_Click;
            // 
            // buttonDoc3
            // 
            buttonDoc3.Image = Properties.Resources.video;
            buttonDoc3.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDoc3.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
            buttonDoc3.Name = "buttonDoc3";
            buttonDoc3.Padding = new System.Windows.Forms.Padding(5);
            buttonDoc3.Size = new System.Drawing.Size(95, 34);
            buttonDoc3.Text = "Scenario 3";
            buttonDoc3.Click += buttonDoc_Click;
            // 
            // buttonDoc4
            // 
            buttonDoc4.Image = Properties.Resources.video;
            buttonDoc4.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDoc4.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
            buttonDoc4.Name = "buttonDoc4";
            buttonDoc4.Padding = new System.Windows.Forms.Padding(5);
            buttonDoc4.Size = new System.Drawing.Size(95, 34);
            buttonDoc4.Text = "Scenario 4";
            buttonDoc4.Click += buttonDoc_Click;
            // 
            // buttonDocFwd
            // 
            buttonDocFwd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            buttonDocFwd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            buttonDocFwd.Image = (System.Drawing.Image)resources.GetObject("buttonDocFwd.Image");
            buttonDocFwd.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDocFwd.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
            buttonDocFwd.Name = "buttonDocFwd";
            buttonDocFwd.Padding = new System.Windows.Forms.Padding(5);
            buttonDocFwd.Size = new System.Drawing.Size(34, 34);
            buttonDocFwd.Text = "toolStripButton1";
            buttonDocFwd.Click += buttonDocFwd_Click;
            // 
            // buttonDocBack
            // 
            buttonDocBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            buttonDocBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            buttonDocBack.Image = (System.Drawing.Image)resources.GetObject("buttonDocBack.Image");
            buttonDocBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDocBack.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
            buttonDocBack.Name = "buttonDocBack";
            buttonDocBack.Padding = new System.Windows.Forms.Padding(5);
            buttonDocBack.Size = new System.Drawing.Size(34, 34);
            buttonDocBack.Text = "buttonDocBack";
            buttonDocBack.Click += buttonDocBack_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 49);
            // 
            // buttonDocWider
            // 
            buttonDocWider.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            buttonDocWider.BackColor = System.Drawing.Color.White;
            buttonDocWider.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            buttonDocWider.Image = (System.Drawing.Image)resources.GetObject("buttonDocWider.Image");
            buttonDocWider.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDocWider.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            buttonDocWider.Name = "buttonDocWider";
            buttonDocWider.Size = new System.Drawing.Size(42, 46);
            buttonDocWider.Text = "< ... >";
            buttonDocWider.Click += buttonDocWider_Click;
            // 
            // buttonDocNarrower
            // 
            buttonDocNarrower.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            buttonDocNarrower.BackColor = System.Drawing.Color.White;
            buttonDocNarrower.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            buttonDocNarrower.Image = (System.Drawing.Image)resources.GetObject("buttonDocNarrower.Image");
            buttonDocNarrower.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDocNarrower.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            buttonDocNarrower.Name = "buttonDocNarrower";
            buttonDocNarrower.Size = new System.Drawing.Size(42, 46);
            buttonDocNarrower.Text = "> ... <";
            buttonDocNarrower.Click += buttonDocNarrower_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 49);
            // 
            // dlgOpenFile
            // 
            dlgOpenFile.FileName = "file";
            // 
            // FormArchi2
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(1499, 1048);
            Controls.Add(tabControl1);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(1430, 750);
            Name = "FormArchi2";
            Text = "ArchiMate Exchange";
            Activated += FormArchi_Activated;
            FormClosing += FormArchi_FormClosing;
            Load += FormArchi_Load;
            Resize += FormArchi_Resize;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabExport.ResumeLayout(false);
            splitDashbord.Panel1.ResumeLayout(false);
            splitDashbord.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitDashbord).EndInit();
            splitDashbord.ResumeLayout(false);
            panelProcess.ResumeLayout(false);
            panelProcess.PerformLayout();
            panelAction.ResumeLayout(false);
            panelAction.PerformLayout();
            splitExport.Panel1.ResumeLayout(false);
            splitExport.Panel2.ResumeLayout(false);
            splitExport.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitExport).EndInit();
            splitExport.ResumeLayout(false);
            panel9.ResumeLayout(false);
            panel12.ResumeLayout(false);
            panel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureConnOverlay).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureApiOverlay).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureXowns).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureXintermediary).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureXinfra).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureProd).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureExport).EndInit();
            panel11.ResumeLayout(false);
            panel11.PerformLayout();
            panelConnector.ResumeLayout(false);
            panelConnector.PerformLayout();
            panelChoices.ResumeLayout(false);
            panelChoices.PerformLayout();
            panelInclude.ResumeLayout(false);
            panelInclude.PerformLayout();
            panelAPI.ResumeLayout(false);
            panelAPI.PerformLayout();
            panelEndpoints.ResumeLayout(false);
            panelEndpoints.PerformLayout();
            panelAppl.ResumeLayout(false);
            panelAppl.PerformLayout();
            panelRealm.ResumeLayout(false);
            panelRealm.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            panel10.ResumeLayout(false);
            panel10.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabElementsIn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridArchiElements).EndInit();
            contextMenuFindOnly.ResumeLayout(false);
            panel15.ResumeLayout(false);
            panel15.PerformLayout();
            tabRelationships.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridArchiRelations).EndInit();
            panel14.ResumeLayout(false);
            panel14.PerformLayout();
            tabPropertiesIn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridArchiProps).EndInit();
            tabInvalidatedElts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridInvalidatedElts).EndInit();
            panel5.ResumeLayout(false);
            tabInvalidatedRels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridInvalidatedRels).EndInit();
            panel6.ResumeLayout(false);
            tabHints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)docBrowser).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton menuSettings;
		private System.Windows.Forms.ToolStripMenuItem menuExportDir;
		private System.Windows.Forms.ToolStripMenuItem menuA2A;
		private System.Windows.Forms.ToolStripMenuItem menuSpecial;
		private System.Windows.Forms.ToolStripMenuItem menuHints;
		private System.Windows.Forms.ToolStripMenuItem menuMute;
		private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBarStatus;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabElementsIn;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Button buttonRefreshE;
        private System.Windows.Forms.TabPage tabRelationships;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Button buttonRefreshR;
        private System.Windows.Forms.ToolStripMenuItem menuCheckUuids;
        private System.Windows.Forms.ToolStripStatusLabel labelDbName;
		private System.Windows.Forms.TabPage tabPropertiesIn;
		private System.Windows.Forms.DataGridView gridArchiProps;
		private System.Windows.Forms.ToolStripStatusLabel labelImportFile;
		private System.Windows.Forms.TabPage tabInvalidatedElts;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button buttonRefreshIE;
		private System.Windows.Forms.TabPage tabInvalidatedRels;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Button buttonRefreshIR;
		private System.Windows.Forms.ToolStripButton toolImportXml;
		private System.Windows.Forms.ToolStripDropDownButton toolExportCSV;
		private System.Windows.Forms.ToolStripMenuItem menuExportCsvSubset;
		private System.Windows.Forms.ToolStripMenuItem menuExportCsvAll;
		private System.Windows.Forms.ToolStripDropDownButton toolExportXml;
		private System.Windows.Forms.ToolStripMenuItem menuExportXmlSubset;
		private System.Windows.Forms.ToolStripMenuItem menuExportXmlAll;
		private System.Windows.Forms.TabPage tabHints;
		private System.Windows.Forms.Panel panelDocLeft;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStrip toolStrip3;
		private System.Windows.Forms.ToolStripButton buttonDoc1;
		private System.Windows.Forms.ToolStripButton buttonDoc2;
		private System.Windows.Forms.ToolStripButton buttonDoc3;
		private System.Windows.Forms.ToolStripButton buttonDoc4;
		private System.Windows.Forms.ToolStripButton buttonDocStart;
		private System.Windows.Forms.ToolStripButton buttonDocFwd;
		private System.Windows.Forms.ToolStripButton buttonDocBack;
		private System.Windows.Forms.Panel panelDocRight;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton soascapeButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton buttonDocWider;
		private System.Windows.Forms.ToolStripButton buttonDocNarrower;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView gridArchiElements;
        private DataGridView gridInvalidatedElts;
        private DataGridView gridInvalidatedRels;
        private DataGridView gridArchiRelations;
        private System.Windows.Forms.ContextMenuStrip contextMenuFindOnly;
        private System.Windows.Forms.ToolStripMenuItem find2MenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselect2MenuItem;
        private WebView2 docBrowser;
        private OpenFileDialog dlgOpenFile;
        private FolderBrowserDialog folderDialog;
        private System.Windows.Forms.TabPage tabExport;
        private System.Windows.Forms.SplitContainer splitDashbord;
        private System.Windows.Forms.Panel panelProcess;
        private System.Windows.Forms.Button buttonSubset;
        private System.Windows.Forms.Button buttonSaveCsv;
        private System.Windows.Forms.Button buttonSaveXml;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelAction;
        private System.Windows.Forms.CheckBox checkImpIgnoreUuid;
        private System.Windows.Forms.CheckBox checkImpIgnoreDef;
        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.Button buttonAction;
        private System.Windows.Forms.Label label3Flow;
        private System.Windows.Forms.Label label2Flow;
        private System.Windows.Forms.Label label1Flow;
        private System.Windows.Forms.Label label4Flow;
        private System.Windows.Forms.SplitContainer splitExport;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.PictureBox pictureConnOverlay;
        private System.Windows.Forms.PictureBox pictureApiOverlay;
        private System.Windows.Forms.PictureBox pictureXowns;
        private System.Windows.Forms.PictureBox pictureXintermediary;
        private System.Windows.Forms.PictureBox pictureXinfra;
        private System.Windows.Forms.PictureBox pictureProd;
        private System.Windows.Forms.PictureBox pictureExport;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panelConnector;
        private System.Windows.Forms.ComboBox comboApp2AppConnRel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox checkApp2AppConn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboRepConnector;
        private System.Windows.Forms.Panel panelChoices;
        private System.Windows.Forms.Button btnExpDown;
        private System.Windows.Forms.Button btnExpUp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboModelExp;
        private System.Windows.Forms.Panel panelInclude;
        private System.Windows.Forms.CheckBox checkApiConn;
        private System.Windows.Forms.RadioButton radioSysSoftware;
        private System.Windows.Forms.RadioButton radioNode;
        private System.Windows.Forms.CheckBox checkInfra;
        private System.Windows.Forms.CheckBox checkIntermediars;
        private System.Windows.Forms.Panel panelAPI;
        private System.Windows.Forms.Panel panelEndpoints;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboEpConsumerRel;
        private System.Windows.Forms.ComboBox comboRepEndpoints;
        private System.Windows.Forms.ComboBox comboApp2AppApiRel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labelLine1;
        private System.Windows.Forms.CheckBox checkApi2Consumer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboRepAPI;
        private System.Windows.Forms.CheckBox checkEndpoints;
        private System.Windows.Forms.ComboBox comboApiConsumerRel;
        private System.Windows.Forms.CheckBox checkApp2AppApi;
        private System.Windows.Forms.Panel panelAppl;
        private System.Windows.Forms.ComboBox comboRepAppl;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox checkOwnership;
        private System.Windows.Forms.Panel panelRealm;
        private System.Windows.Forms.CheckBox checkRestrictToDomain;
        private System.Windows.Forms.ComboBox comboServiceDomains;
        private System.Windows.Forms.RadioButton radioDeployment;
        private System.Windows.Forms.RadioButton radioOutline;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolNoDef;
        private System.Windows.Forms.ToolStripButton toolLastUsed;
        private System.Windows.Forms.ToolStripButton toolExpDefault;
        private System.Windows.Forms.ToolStripButton toolImportedDef;
        private System.Windows.Forms.ToolStripButton toolSaveExpDefault;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboLanguage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboExportVersion;
        private System.Windows.Forms.TextBox textOutput;
        private System.Windows.Forms.Label labelNewE;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labelNotMatchedE;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelMatchedE;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelNewR;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelMatchedR;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox checkImportBus;
    }
}

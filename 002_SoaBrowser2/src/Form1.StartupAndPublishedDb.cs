/*
 * Runs the main browser form's startup and its handling of the published database, and wires the
 * form's menus, view combos and documentation pane. Form1_Load connects the log to the output box,
 * restores the layout and turns menu Tag strings into form types. Form1_Shown runs once: it checks
 * the work directory, reads the authentication settings, and on a first run may offer the
 * published database. It then opens a database or closes the form, compares what it opened with
 * the published copy, and restores the tree view choices. askUserAboutPublishing writes the
 * connection settings, and comparePublishedDB downloads a newer copy and records its path in
 * DatabaseSettings.LastDatabase, which getDatabaseOrClose then opens. A null FsB.MasterForm is the
 * shared signal that the form has closed, so the later steps stop.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using SoaGui;
using SoaScapeLib;
using static SoaScapeLib.SoaScapeAPI;

using Doc = SoaGui.Doc;

namespace SoaBrowser2 {
    public partial class Form1 : FormMaster {

        private void menuSettingsOpen_Click(object sender, EventArgs e) {
            var settings = new FormSettings();
            settings.ShowDialog();
        }

        private void menuInfo_Click(object sender, EventArgs e) {
            var frmInfo = new FormInfo("SoaScape Soa Browser 2");
            frmInfo.ShowDialog();
        }

        /// <summary>
        /// setToggleEnable runs even when loading fails. The interconnections tab is rebuilt and
        /// the views redrawn only after a successful load.
        /// </summary>
        private void menuLoadDB_Click(object sender, EventArgs e) {
            var success = getDatabase(false, false);
            setToggleEnable();
            if (success) {
                initInterconnectionsTab();
                redisplayAll();
            }
        }

        private void setAssemblyVersion() {
            var fullVer = Application.ProductVersion;
            var ver = Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// The log is pointed at textOutput before anything else can write to it. initSoaScapeMenu
        /// has to run here so the menu Tags hold Types before the user can open the SoaScape menu.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e) {
            FsB.SetMasterForm(this, false);
            OutputLog.SET_TEXTBOX(textOutput);
            OutputLog.AllowMessageBox = true;
            FsB.LoadFormLayoutFromSettings(this);
            FsB.RegisterTopLevelForm(typeof(FormArchi2), false, false, false);

            initSoaScapeMenu();

            InitializeImageIndices();
            treeView1.ImageList = FsB.MasterForm.TreeImageListOne();
            treeView2.ImageList = FsB.MasterForm.TreeImageListOne();
            setAssemblyVersion();
        }

        /// <summary>
        /// On every activation the log is re-initialized with a new LogTextBoxOutput and pointed
        /// back at this form's textOutput.
        /// </summary>
        private void Form1_Activated(object sender, EventArgs e) {
            OutputLog.Initialize(new LogTextBoxOutput());
            OutputLog.SET_TEXTBOX(textOutput);
        }

        private void Form1_Shown(object sender, EventArgs e) {
            // m_activated limits the startup sequence below to the first Shown event.
            if (m_activated) {
                return;
            }
            m_activated = true;

            doBeforeFirstActivate();
            if (FsB.MasterForm == null) {
                return;
            }
            // The documentation pane opens on this form's start page before any database work
            // begins.
            SoaGui.Doc.SET_OUTPUT(docBrowser, Doc.Context.F1SoaBrowser);

            //before first database attempt :
            getAuthParamsFromSettings(); //set authentication params and create authentications list

            // isPubDbUsed is set when the user accepts the published database in the first-run
            // prompt, so the comparison after loading does not run a second time.
            var isPubDbUsed = false;
            // The published URL is set on DbComparator before the instance is created and used.
            DbComparator.SetPublishedDbUrl(Properties.Settings.Default.PublishedDbUrl);
            var dbComparator = new DbComparator();

            // This branch runs only when no previous database is recorded. The database directory
            // defaults to the work directory's database path, and the published database may then
            // be offered.
            if (string.IsNullOrWhiteSpace(DatabaseSettings.Default.LastDatabase)) {
                //might get the file or might already be the file.
                if (string.IsNullOrWhiteSpace(DatabaseSettings.Default.DatabaseDirectory)) {
                    //user has not chosen
                    //Do not open standard open dialog when DatabaseDirectory has not been set
                    DatabaseSettings.Default.DatabaseDirectory = DbComparator.GetWorkdirDbPath(Properties.Settings.Default.WorkDirectory);
                    DatabaseSettings.Default.Save();
                }
                if (Properties.Settings.Default.CheckPublishedDB) {
                    if (FsB.PROMPT("Do you want to use the published database? \r\n\r\nYou would need the web address of SoaScapeWeb (provided by the SoaScape administrator)", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                        isPubDbUsed = true;
                        // A successful download stores the downloaded path in LastDatabase, so the
                        // getDatabaseOrClose call below opens that file.
                        checkPublishingAndDownload(dbComparator);
                    }
                }
            }
            getDatabaseOrClose();
            // Without a database the form has closed itself, so there is nothing left to show.
            if (FsB.MasterForm == null) {
                return;
            }

            //if not using a published database ...
            if (Properties.Settings.Default.CheckPublishedDB && isPubDbUsed == false) {
                if (checkPublishingAndDownload(dbComparator)) {
                    getDatabaseOrClose();
                }
            }
            if (FsB.MasterForm == null) {
                return;
            }
            setToggleEnable();
            initInterconnectionsTab();
            this.Refresh();

            // The tree choices are first checked against the loaded database, then overlaid with
            // the saved choices, and then the last used choice is selected. This happens before
            // the combo is filled from them.
            AssetTreeDisplayChoice.EnsureChoices(false);  //Do not preserve in settings choices with key no longer in DB
            FsB.GetTreeChoicesFromSettings();
            FsB.LoadLastUsedTreeChoice();
            if (FsB.MasterForm != null) {
                populateComboViewOptions();

                redisplayAll();
            }
        }

        /// <summary>
        /// Returns true only when comparePublishedDB downloaded a database. If no SoaScapeWeb URL
        /// is stored, the access dialog is shown first. That dialog can switch publishing off or
        /// leave the URL empty, and either one makes the method return false.
        /// </summary>
        private bool checkPublishingAndDownload(DbComparator dbComparator) {
            if (string.IsNullOrWhiteSpace(Properties.Settings.Default.SoaScapeWebUrl)) {
                askUserAboutPublishing();
            }
            if (Properties.Settings.Default.CheckPublishedDB == false) {
                return false;
            }
            if (string.IsNullOrWhiteSpace(Properties.Settings.Default.SoaScapeWebUrl)) {
                return false;
            }

            return comparePublishedDB(dbComparator);
        }

        /// <summary>
        /// Gets the authentication, asks the server for the published database's name and date, and
        /// downloads when they differ from the local database. Returns true only after a successful
        /// download whose path has been saved as LastDatabase.
        /// </summary>
        private bool comparePublishedDB(DbComparator dbComparator) {
            // When no authentication has been chosen yet, the default entry from m_authentications
            // is used.
            if (m_authentication == null) {                             //!!m_authentications contains default
                if (m_authentications.TryGetValue(DEF_AUTH_NAME, out m_authentication) == false) {
                    OutputLog.LOG_NOTIFY("Authentication info missing!\r\nFailed to get information about the published database.\r\n\r\nUnder Settings & Info, invoke \"Configure Access to Published DB ...\"");
                    return false;
                }
            }
            // Authentication that is not integrated needs a password. If none is available, the
            // access dialog is shown, and cancelling it or switching publishing off there ends the
            // check.
            if (m_authentication.IntegratedAuth == false) {
                m_authentication.GetPassword(out var gotPassword);
                if (gotPassword == false) {
                    if (askUserAboutPublishing() == false) {
                        //User cancelled authentication dialog.
                        return false;
                    }
                }
            }

            // The URL is set again because the dialog may have changed PublishedDbUrl.
            DbComparator.SetPublishedDbUrl(Properties.Settings.Default.PublishedDbUrl);
            if (dbComparator.GetPublishedDbInfo(Properties.Settings.Default.SoaScapeWebUrl, m_authentication) == false) {
                OutputLog.LOG_NOTIFY("Failed to get information about the published database.\r\n\r\nUnder Settings & Info, invoke \"Configure Access to Published DB ...\"");
                return false;
            }
            var downloadPath = "";
            var success = false;
            // When a database is loaded, its last save time is compared with the server date as
            // plain strings. Equal text means the local copy is the latest, so nothing is
            // downloaded. Any difference in the text, even formatting, counts as a different
            // database.
            if (SoaBrowser.IsLoaded()) {
                var lastLocalSaveDateTime = Housekeeping.LastSaveTimeDate;
                if (string.Equals(lastLocalSaveDateTime, DbComparator.ServerDbDate)) {
                    OutputLog.LOG("Using the latest published database (created " + DbComparator.ServerDbDate + ")");
                    return false;
                }
                // Inside the work directory's database folder only the file name is shown;
                // anywhere else the full LastDatabase path is shown.
                var localDbName = DbComparator.IsUsingDbDirectory(DatabaseSettings.Default.LastDatabase, Properties.Settings.Default.WorkDirectory) ? System.IO.Path.GetFileName(DatabaseSettings.Default.LastDatabase) : DatabaseSettings.Default.LastDatabase;
                var differenceFound = "The database " + DbComparator.ServerDbName + " published on SoaScapeWeb (created " + DbComparator.ServerDbDate + ") is different than the currently used database " + localDbName + " (created " + lastLocalSaveDateTime + ")";
                OutputLog.LOG(differenceFound);
                if (FsB.PROMPT(differenceFound + "\r\n\r\nDo you want to swich to the latest published database?", MessageBoxButtons.YesNo, "DATABASE CHANGE") == DialogResult.Yes) {
                    success = dbComparator.DownloadDatabase(Properties.Settings.Default.SoaScapeWebUrl, Properties.Settings.Default.WorkDirectory, out downloadPath, m_authentication);
                }
            } else {
                success = dbComparator.DownloadDatabase(Properties.Settings.Default.SoaScapeWebUrl, Properties.Settings.Default.WorkDirectory, out downloadPath, m_authentication);
            }

            if (success) {
                FsB.INFORM("Database downloaded to: " + downloadPath);
                // Saving LastDatabase here is what makes the caller's next getDatabaseOrClose open
                // the downloaded file.
                DatabaseSettings.Default.LastDatabase = downloadPath;
                DatabaseSettings.Default.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The handler is detached while the items are replaced, so Clear and AddRange do not
        /// trigger a redraw. User choices are sorted and listed first, followed by the generic
        /// choices in their given order. Returns the choice whose name exactly matches LastUsed,
        /// otherwise the first item.
        /// </summary>
        private AssetTreeDisplayChoice populateComboViewOptions() {
            comboViewOptions.SelectedIndexChanged -= comboViewOptions_SelectedIndexChanged;
            comboViewOptions.Items.Clear();
            var viewChoicesInCombo = new List<AssetTreeDisplayChoice>();
            viewChoicesInCombo.AddRange(AssetTreeDisplayChoice.UserChoices);
            viewChoicesInCombo.Sort();
            viewChoicesInCombo.AddRange(AssetTreeDisplayChoice.GenericChoices);
            comboViewOptions.Items.AddRange(viewChoicesInCombo.ToArray());
            comboViewOptions.SelectedIndexChanged += comboViewOptions_SelectedIndexChanged;

            if (string.IsNullOrWhiteSpace(AssetTreeDisplayChoice.LastUsed)) {
                return comboViewOptions.Items[0] as AssetTreeDisplayChoice;    //By Service Domain
            }
            // The match is a case-sensitive, exact comparison of ChoiceName with the stored name.
            var foundChoice = viewChoicesInCombo.Find(c => c.ChoiceName.Equals(AssetTreeDisplayChoice.LastUsed));
            if (foundChoice == null) {
                return comboViewOptions.Items[0] as AssetTreeDisplayChoice;    //By Service Domain
            }
            return foundChoice;
        }

        private void initInterconnectionsTab() {
            // While Enabled is false, comboDisplayChoice_SelectedIndexChanged only stores the
            // index and returns before redrawing. Setting the saved index therefore does not draw
            // the tree early.
            comboDisplayChoice.Enabled = false;
            comboDisplayChoice.SelectedIndex = ConnectorDisplayChoice.LastUsed.GetChoiceIndex();
            comboDisplayChoice.Enabled = true;

            changeRealmForInterconnections(toolRealmRuntime.Text);
            comboServiceDomains.Visible = true;
            labelInterconnectionsDisplay.Text = ConnectorDisplayChoice.LastUsed.VerboseChoice();
            // The handler is detached while the service domains combo is refilled and set to its
            // first entry, so no redraw happens during setup.
            comboServiceDomains.SelectedIndexChanged -= comboServiceDomains_SelectedIndexChanged;
            initializeServiceDomainsCombo(comboServiceDomains);
            comboServiceDomains.SelectedIndex = 0;
            comboServiceDomains.SelectedIndexChanged += comboServiceDomains_SelectedIndexChanged;
        }

        /// <summary>
        /// Replaces each menu item's Tag, which starts as a form type name, with the Type it names.
        /// The Type is kept only if it derives from FormRoot. Only items whose type is exactly
        /// ToolStripMenuItem are processed. Items that fail keep their string Tag and raise a
        /// warning, except an item titled "ARCHIMATE", which gets FormArchi2.
        /// </summary>
        private void initSoaScapeMenu() {
            //Add Tag To Menu Items, to Store the type of Form to open
            foreach (ToolStripItem item in this.soascapeButton.DropDownItems) {
                if (item.GetType() == typeof(ToolStripMenuItem)) {
                    var nameOfForm = item.Tag as string;
                    if (nameOfForm == null) {
                        FsB.INFORM_WARNING("Internal error: mising Form Name in Menu.Tag of:" + item.Text);
                        continue;
                    }
                    // Type.GetType resolves a name without an assembly qualifier only from the
                    // calling assembly or the core library. Any other name returns null.
                    if (Type.GetType(nameOfForm) != null) {
                        var typeOfFoprm = Type.GetType(nameOfForm);
                        if (typeOfFoprm.IsSubclassOf(typeof(FormRoot))) {
                            item.Tag = typeOfFoprm;
                        } else {
                            FsB.INFORM_WARNING("Internal error: Incorrect Form Name in Menu.Tag of: " + item.Text);
                        }
                    } else if (item.Text.Equals("ARCHIMATE")) {
                        item.Tag = typeof(FormArchi2);
                    } else {
                        FsB.INFORM_WARNING("Internal error: Incorrect Form Name in Menu.Tag of:" + item.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or when the user turns publishing off.
        /// Turning it off is saved. On OK with publishing on, the URLs and authentication are
        /// applied, the URLs are saved, and DbComparator is updated.
        /// </summary>
        private bool askUserAboutPublishing(string header = "Enter parameters for accessing the published database") {
            using (var frmAccessPublication = new FormAccessPub(header, Properties.Settings.Default.SoaScapeWebUrl, Properties.Settings.Default.PublishedDbUrl, true, m_authentication)) {
                if (frmAccessPublication.ShowDialog() != DialogResult.OK) {
                    return false;
                }
                var isPublishing = frmAccessPublication.IsPublishing; //getter sequence is required : 1 - isPublishing, 2 - ApiUrlIndirection, 3 - PublishedDbUrl
                if (isPublishing == false) {
                    // The setting is saved only when the stored value actually changes.
                    if (Properties.Settings.Default.CheckPublishedDB != isPublishing) {
                        Properties.Settings.Default.CheckPublishedDB = isPublishing;
                        Properties.Settings.Default.Save();
                    }
                    return false;
                }
                // The URLs are read after IsPublishing, following the getter sequence noted above.
                var apiUrl = frmAccessPublication.ApiUrl;
                var dbUrl = frmAccessPublication.DbUrl;

                setAuthParams(frmAccessPublication.AuthenticationParams);

                Properties.Settings.Default.CheckPublishedDB = isPublishing;
                Properties.Settings.Default.SoaScapeWebUrl = apiUrl;
                Properties.Settings.Default.PublishedDbUrl = dbUrl;
                DbComparator.SetPublishedDbUrl(Properties.Settings.Default.PublishedDbUrl);
                Properties.Settings.Default.Save();
                return true;
            }
        }

        private void doBeforeFirstActivate() {
            // User settings are registered before the work directory check runs.
            initializeUserSettings();

            List<String> subDirectoriesList = new List<String>() { "web", "DOC", "LOG", "SpecialReports", "DB" };
            // If the work directory or its subfolders cannot be set up, the form closes and
            // Form1_Shown stops after this call (FsB.MasterForm is then null).
            var check = CheckWorkDirectory(Application.ProductName, subDirectoriesList);
            if (check == false) {
                Close();
            }
        }

        /// <summary>
        /// Set up properties required to persist user Settings
        /// </summary>
        private void initializeUserSettings() {
            //Set the User Settings  
            var settingsForUser = new Dictionary<string, ApplicationSettingsBase>() {
                { "General", Properties.Settings.Default },
                { "Database", DatabaseSettings.Default },
                { "ArchiMate", ArchiSettings.Default },
                { "Hidden", HiddenSettings.Default }
            };

            // HiddenSettings is both registered under "Hidden" and passed in the list of settings
            // to preserve.
            var settingsToPreserve = new List<ApplicationSettingsBase>() {
                HiddenSettings.Default
            };

            UserSettings.InitializeSettings(settingsForUser, settingsToPreserve);
        }

        //Base class to Form1 initializes Work Directory
        public override string GetWorkDirectory() {
            // The work directory is kept in the General settings. SetWorkDirectory below saves it
            // right away.
            return Properties.Settings.Default.WorkDirectory;
        }

        protected override void SetWorkDirectory(string path) {
            Properties.Settings.Default.WorkDirectory = path;
            Properties.Settings.Default.Save();
        }


        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
            // Closing saves the window layout, the tree display choices and the last used tree
            // choice for the next start.
            FsB.SaveFormLayout(this);
            FsB.SaveTreeDisplayChoices();
            FsB.SaveLastUsedTreeChoice();
        }

        private void comboViewOptions_SelectedIndexChanged(object sender, EventArgs e) {
            // The index is -1 when nothing is selected, for example after Items.Clear, so there is
            // no choice to remember.
            if (comboViewOptions.SelectedIndex < 0) {
                return;
            }

            //Remember last tree choice!
            AssetTreeDisplayChoice.SetLastUsed((comboViewOptions.SelectedItem as AssetTreeDisplayChoice).ChoiceName);
            redisplayAssetsTree();
        }

        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        private void toolRealm_Click(object sender, EventArgs e) {
            // The clicked menu item's text is the realm name passed on to realmChanged.
            changeRealmForInterconnections((sender as ToolStripMenuItem).Text);
            redisplayInterconnectionsTree();
        }

        private void changeRealmForInterconnections(string realm) {
            realmChanged(realm, toolRealm, comboServiceDomains);
        }

        public override StringCollection GetAllFormsLayouts() {
            return HiddenSettings.Default.FormsLayout;
        }

        public override void SaveAllFormsLayouts(StringCollection layouts) {
            // A failure to save the layouts is logged through OutputLog and not rethrown.
            try {
                HiddenSettings.Default.FormsLayout = layouts;
                HiddenSettings.Default.Save();
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION("Error saving Forms layouts", ex);
            }
        }

        private void changeConnectorTreeLayout() {
            using (var frmConnectorTreeLayout = new FormConnectorSelectDlg()) {
                // After OK, the combo index follows the chosen layout: 0 for all interconnections,
                // 1 for API interconnections, and 2 for anything else.
                if (frmConnectorTreeLayout.ShowDialog() == DialogResult.OK) {
                    labelInterconnectionsDisplay.Text = ConnectorDisplayChoice.LastUsed.VerboseChoice();
                    if (ConnectorDisplayChoice.LastUsed.ShowingAllInterconnections) {
                        comboDisplayChoice.SelectedIndex = 0;
                    } else if (ConnectorDisplayChoice.LastUsed.ShowingApiInterconnections) {
                        comboDisplayChoice.SelectedIndex = 1;
                    } else {
                        comboDisplayChoice.SelectedIndex = 2;
                    }

                    redisplayInterconnectionsTree();
                }
            }
        }

        private void comboServiceDomains_SelectedIndexChanged(object sender, EventArgs e) {
            if (!comboServiceDomains.Enabled) {     //Enabled = false when combo is being populated 
                return;
            }

            redisplayInterconnectionsTree();
        }

        private void buttonTree2Layout_Click(object sender, EventArgs e) {
            changeConnectorTreeLayout();
        }

        private void comboDisplayChoice_SelectedIndexChanged(object sender, EventArgs e) {
            //Remember last Connector View Choice 
            ConnectorDisplayChoice.LastUsed.SetChoiceFromIndex(comboDisplayChoice.SelectedIndex);
            if (comboDisplayChoice.Enabled == false) {
                return;
            }

            redisplayInterconnectionsTree();

            treeView2.Focus();
        }

        /// <summary>
        /// Stores in the clicked item's Tag the TreeView on which the context menu was opened. This
        /// happens only when the sender is a menu item owned by a ContextMenuStrip. If the source
        /// control is not a TreeView, the Tag becomes null.
        /// </summary>
        private void assetsMenuPopupContacts_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            if (!(sender is ToolStripMenuItem)) {
                return;
            }

            if ((sender as ToolStripMenuItem).Owner == null) {
                return;
            }

            if (!((sender as ToolStripMenuItem).Owner is ContextMenuStrip)) {
                return;
            }

            var sourceTreeView = ((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as TreeView;
            if (e.ClickedItem != null) {
                e.ClickedItem.Tag = sourceTreeView;
            }
        }

        /// <summary>
        /// The access dialog is always shown here. The database is reloaded and redrawn only when
        /// the comparison downloaded a new copy.
        /// </summary>
        private void menuSoaScapeWeb_Click(object sender, EventArgs e) {
            askUserAboutPublishing();
            if (Properties.Settings.Default.CheckPublishedDB == true) {
                var dbComparator = new DbComparator();
                if (comparePublishedDB(dbComparator)) {
                    getDatabaseOrClose();
                    redisplayAfterReload();
                }
            }
        }

        private void menuCheckPublished_Click(object sender, EventArgs e) {
            // The access dialog appears only when publishing is off. If it is still off
            // afterwards, there is nothing to check.
            if (Properties.Settings.Default.CheckPublishedDB == false) {
                askUserAboutPublishing();
            }
            if (Properties.Settings.Default.CheckPublishedDB == false) {
                return;
            }

            var dbComparator = new DbComparator();
            if (comparePublishedDB(dbComparator)) {
                getDatabaseOrClose();
                redisplayAfterReload();
            }
        }

        /// <summary>
        /// Redraws the views after a reload, as menuLoadDB_Click does after its load; nothing is
        /// left to redraw when the form closed because no database was chosen.
        /// </summary>
        private void redisplayAfterReload() {
            if (FsB.MasterForm == null) {
                return;
            }
            setToggleEnable();
            initInterconnectionsTab();
            redisplayAll();
        }

        private void docBrowser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e) {
            // The documentation pane is re-laid out at m_docWidth after each page load and after
            // each form resize.
            FsB.ResizeDocPane(this, docBrowser, panelDocLeft, panelDocRight, m_docWidth);
        }

        private void Form1_Resize(object sender, EventArgs e) {
            FsB.ResizeDocPane(this, docBrowser, panelDocLeft, panelDocRight, m_docWidth);
        }

        private void buttonDocWider_Click(object sender, EventArgs e) {
            // Each click widens the pane by 30 until it comes within 10 pixels of the form width.
            // For a form 1000 wide, a width of 990 only beeps.
            if (m_docWidth >= Width - 10) {
                FsB.BEEP();
                return;
            }
            m_docWidth += 30;
            FsB.ResizeDocPane(this, docBrowser, panelDocLeft, panelDocRight, m_docWidth);
        }

        private void buttonDocNarrower_Click(object sender, EventArgs e) {
            // Each click narrows the pane by 30 while the width is at least 500, so 500 becomes
            // 470 and the next click only beeps.
            if (m_docWidth < 500) {
                FsB.BEEP();
                return;
            }
            m_docWidth -= 30;
            FsB.ResizeDocPane(this, docBrowser, panelDocLeft, panelDocRight, m_docWidth);
        }

        private void buttonDocContents_Click(object sender, EventArgs e) {
            // Only the start button resets the pane to this form's start page.
            if (sender == buttonDocStart) {
                SoaGui.Doc.SET_OUTPUT(docBrowser, Doc.Context.F1SoaBrowser);
            }

        }

        private void buttonDocBack_Click(object sender, EventArgs e) {
            // Back and forward are tried only when the browser's history allows them.
            if (docBrowser.CanGoBack) {
                docBrowser.GoBack();
            }
        }

        private void buttonDocFwd_Click(object sender, EventArgs e) {
            if (docBrowser.CanGoForward) {
                docBrowser.GoForward();
            }
        }

        private void toolStrip3_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {

        }

        #region Grid Tab Events

        private void buttonRefresh6_Click(object sender, EventArgs e) {
            redisplayServiceGrid();
        }

        private void buttonRefresh5_Click(object sender, EventArgs e) {
            redisplayCompositeGrid();
        }

        private void buttonGridColumnsAny_Click(object sender, EventArgs e) {
            // Filtering by any grid column reuses the filter button's handler with the same
            // arguments.
            buttonFilterGridColumnsAny_Click(sender, e);
        }

        #endregion

        #region Application Versions

        private void buttonRefresh3_Click(object sender, EventArgs e) {
            redisplayApplGrid();
        }

        private void buttonRefresh4_Click(object sender, EventArgs e) {
            // The application versions grid is redrawn with true as its argument.
            redisplayApplVerGrid(true);
        }

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The designer components are disposed only when Dispose is called explicitly, not
            // during finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Presents the application's named settings groups (ApplicationSettingsBase objects kept in
 * FsB.MasterForm.UserSettings.SettingGroups) in a PropertyGrid for editing. A per-group flag
 * dictionary records which groups were edited, and the buttons use it to save one group, reload
 * one group, save the edited groups and close, or reload the edited groups and close. Settings can
 * be exported to a file through OutputLog.SaveSettings, or imported from a file whose values are
 * applied by reflection and then saved or reverted. A DPI-mode combo reads and writes an integer
 * in the "Hidden" group, and is hidden unless the "General" group enables it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;
using System.Text.Json;
using System.Windows.Forms;
using SoaScapeLib;
using static SDEF.Sdef;

namespace SoaGui {
    [SupportedOSPlatform("windows")]
    public class FormSettings :Form {
        /// <summary>
        /// Edited-since-save flag per group name. initializeAtLoad sets it to false for every
        /// group, including groups not offered in the combo, so lookups by name from OK, Cancel,
        /// Reset and the DPI handler always find a key.
        /// </summary>
        private Dictionary<string, bool> m_settingsChanged= new Dictionary<string, bool>() ;
        private string m_configFile = "";
        private bool m_activated;
        /// <summary>
        /// Set together with m_configFile by LoadSettingsFromFile; the Shown handler reads both to
        /// start an import.
        /// </summary>
        private bool m_loadOnShown;
        /// <summary>
        /// Order matters: fillComboDpi uses each mode's integer value as its combo index, and the
        /// DPI handler casts the index back. Position i must therefore hold the HighDpiMode whose
        /// value is i (DpiUnaware 0 through DpiUnawareGdiScaled 4).
        /// </summary>
        readonly HighDpiMode [] m_allDpiModes =[HighDpiMode.DpiUnaware, HighDpiMode.SystemAware, HighDpiMode.PerMonitor, HighDpiMode.PerMonitorV2, HighDpiMode.DpiUnawareGdiScaled];
        /// <summary>
        /// Setting names looked up in the "Hidden" group (stored mode) and the "General" group
        /// (on/off switch).
        /// </summary>
        private const string c_dpiProperty = "DpiMode";
        private const string c_dpiAllowedProperty = "EnableDpiSettingsChange";

        private IContainer components;
        private Panel panel2;
        private Button loadButton;
        private Button saveToFileButton;
        private Button cancelButton;
        private Button okButton;
        private Button resetButton;
        private Panel panel3;
        private Label label1;
        private ComboBox comboSettings;
        private Panel panel1;
        private Panel panel4;
        private PropertyGrid propertyGrid1;
        private Button saveGroupButton;
        private GroupBox groupDpi;
        private Label labelMode;
        private ComboBox comboDpi;
        private Label label2;

        public FormSettings() {
            InitializeComponent();
            fillComboDpi( );
        }
        /// <summary>
        /// Only records the request. The import dialog opens from FormSettings_Shown, so this must
        /// be called before the form is shown. The name is resolved against the work directory only
        /// to preselect that file in the open dialog.
        /// </summary>
        public void LoadSettingsFromFile(string fileName) {
            m_loadOnShown = true;
            m_configFile = fileName;
        }
        /// <summary>
        /// Needs a selected combo item; with none, SelectedItem is null and the call throws.
        /// </summary>
        ApplicationSettingsBase currentSettings() {
            return FsB.MasterForm.UserSettings.SettingGroups[comboSettings.SelectedItem.ToString()];
        }
        string currentSettingsName() {
            return comboSettings.SelectedItem.ToString();
        }
        private void FormSettings_Load(object sender, EventArgs e) {
            Icon = FsB.GetIcon();
            initializeAtLoad();
        }
        /// <summary>
        /// InitializeComponent already wires this handler. Detaching it and reattaching it keeps
        /// exactly one subscription while the items are added, and the following SelectedIndex = 0
        /// then shows the first visible group in the grid.
        /// </summary>
        void initializeAtLoad( ) {
            comboSettings.SelectedIndexChanged -= ComboSettings_SelectedIndexChanged;
            foreach (string name in FsB.MasterForm.UserSettings.SettingGroups.Keys) {
                if (!FsB.MasterForm.UserSettings.NotVisible.Contains(FsB.MasterForm.UserSettings.SettingGroups[name])) {
                    comboSettings.Items.Add(name);
                }
            }
            comboSettings.SelectedIndexChanged += ComboSettings_SelectedIndexChanged;
            comboSettings.SelectedIndex = 0;
            // Flags cover every group, not only the listed ones, because DPI changes mark
            // "Hidden", which may be absent from the combo.
            foreach (var item in FsB.MasterForm.UserSettings.SettingGroups.Keys) {
                m_settingsChanged[item] = false;
            }
        }
        /// <summary>
        /// Saves only the flagged groups. The Database publishing refresh runs whenever "Database"
        /// is a key in the dictionary, whether or not that group changed.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e) {
            foreach (var pair in m_settingsChanged) {
                if (pair.Value) {  // it's changed
                    FsB.MasterForm.UserSettings.SettingGroups[pair.Key].Save();
                }
                if (pair.Key.Equals("Database")) {
                    FsB.MasterForm.SetDbPublishingFromSettings(false);
                }
            }
            Close();
        }
        /// <summary>
        /// With no edited groups the form simply closes. Otherwise the user confirms; "No" keeps
        /// the form open with the edits intact, and "Yes" reloads each edited group to discard its
        /// unsaved in-memory values before closing.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            List<string> changedSettings = new List<string>();
            foreach (var pair in m_settingsChanged) {
                if (pair.Value) {
                    changedSettings.Add(pair.Key);
                }
            }
            if (changedSettings.Count>0) {
                string strChanged = string.Join(", ", changedSettings);
                if (FsB.PROMPT("Are you sure you want to reset? Affected settings: " + strChanged, MessageBoxButtons.YesNo) == DialogResult.No) {
                    return;
                }
                foreach (var pair in m_settingsChanged) {
                    if (pair.Value) {  // it's changed
                        FsB.MasterForm.UserSettings.SettingGroups[pair.Key].Reload();
                    }
                }
            }

            Close();
        }
        /// <summary>
        /// Reverts only the selected group. Reassigning SelectedObject makes the grid show the
        /// reloaded values.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e) {
            string settingsGroup = currentSettingsName();
            if (!m_settingsChanged[settingsGroup]) {
                FsB.INFORM("Nothing to reset");
                return;
            }
            FsB.MasterForm.UserSettings.SettingGroups[settingsGroup].Reload();
            m_settingsChanged[settingsGroup] = false;
            propertyGrid1.SelectedObject = FsB.MasterForm.UserSettings.SettingGroups[settingsGroup];
        }
        /// <summary>
        /// Exports every group, including those not shown in the combo. Cancelling the dialog
        /// returns before anything is written; workDir is used as the starting folder only if it
        /// exists.
        /// </summary>
        void saveProperties(string workDir) {
            string newConfig = "";
            using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
                if (Directory.Exists(workDir)) {
                    saveFileDialog.InitialDirectory = workDir;
                }
                saveFileDialog.Filter = "Text File(*.txt)|*.txt|Config File(*.config)|*.config|All files(*.*)|*.*";
                saveFileDialog.Title = "Select File with Exported Settings";
                if (saveFileDialog.ShowDialog() != DialogResult.OK) {
                    return;
                }
                newConfig = saveFileDialog.FileName;
            }
            SoaScapeLib.OutputLog.SaveSettings(newConfig, FsB.MasterForm.UserSettings.SettingGroups);
        }
        /// <summary>
        /// Reads a text file of sections. A line starting with '&gt;' names a group, which must be
        /// a key of SettingGroups or the import stops with an error. Each later non-empty line is
        /// "name; type; JSON value". Any exception ends up in the catch below, which shows a
        /// message box; sections already applied keep their new values in memory without being
        /// saved.
        /// </summary>
        void loadProperties(string fileName="") {
            string workDir = FsB.MasterForm.GetWorkDirectory();
            string newConfig = "";
            using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
                if (Directory.Exists(workDir)) {
                    openFileDialog.InitialDirectory = workDir;
                    string checkFile = Path.Combine(workDir, fileName);
                    if (File.Exists(checkFile)) {
                        openFileDialog.FileName = new FileInfo(checkFile).Name;
                    }

                }
                openFileDialog.Filter = "Config/Text Files(*.txt, *.config)|*.txt; *.config|All files(*.*)|*.*";
                openFileDialog.Title = "Select File with Exported Settings";
                if (openFileDialog.ShowDialog() != DialogResult.OK) {
                    return;
                }
                newConfig = openFileDialog.FileName;
            }
            char[] splitSemiColon = new char[] { ';' };
            List<string > result = new List<string>();
            Dictionary<string, Tuple<string,string >> currentProp2Value = null;
            string currentSettingsName = null;
            try {
                using (var fileread = new StreamReader(newConfig)) {
                    while (!fileread.EndOfStream ) {
                        string line=fileread.ReadLine();
                        if (line=="") { 
                            continue; //just skip empties
                        }
                        if (line[0]=='>') { 
                            // A new header closes the previous section, so each group is applied
                            // as soon as its section ends.
                            if (currentSettingsName!=null ){ // process previous section?
                                processLoadedSettings(currentSettingsName, currentProp2Value, result);
                            }
                            currentProp2Value = new Dictionary<string, Tuple<string, string>>();
                            currentSettingsName =line.Substring(1); 
                            if (!FsB.MasterForm.UserSettings.SettingGroups.ContainsKey(currentSettingsName)) {
                                throw new Exception("Unrecognizable line: "+line);
                            }
                            continue; //done
                        }
                        // Property lines before any header are rejected.
                        if (currentSettingsName == null) {
                            throw new Exception("File is missing a settings group name: " + line);
                        }
                        // Splits into at most three parts, so the JSON value may itself contain
                        // ';'. Example: "Timeout; System.Int32; 30" gives key "Timeout" with
                        // ("System.Int32", "30"). A line with fewer than two ';' throws on the
                        // index access, and a repeated name within a section throws from Add.
                        var splits = line.Split(splitSemiColon, 3);
                        var entry = Tuple.Create(splits[1].Trim(), splits[2].Trim());

                        currentProp2Value.Add(splits[0].Trim(), entry);
                    }
                }
                // The last section is applied only if it has entries, whereas an empty section
                // followed by another header is still processed above.
                if (currentSettingsName!=null  && currentProp2Value.Count>0) { //process last section?
                    processLoadedSettings(currentSettingsName, currentProp2Value, result);
                }
                // Shows the per-property report. "No" reloads every group, which also drops grid
                // edits made before the import, and re-shows the selected group. Any other answer
                // (Cancel is disabled) saves every group and closes the form.
                var message = string.Join("\r\n", result);
                var dlg = new FormDlg("Settings Imported", message, "", FormDlg.Style.YesNoCancel);
                dlg.CancelEnabled = false;
                if (dlg.ShowDialog() == DialogResult.No) {

                    foreach (var group in FsB.MasterForm.UserSettings.SettingGroups.Values) {
                        group.Reload();
                    }
                    propertyGrid1.SelectedObject = FsB.MasterForm.UserSettings.SettingGroups[this.currentSettingsName()];
                } else {
                    foreach (var group in FsB.MasterForm.UserSettings.SettingGroups.Values) {
                        group.Save();
                    }
                    Close();
                }

            } catch (Exception ex) {
                MessageBox.Show("Error occured: " + ex.Message);
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Walks the public writable non-indexed properties of the group's runtime type and matches
        /// them by name against the parsed entries. The file's type field must equal the property's
        /// full type name exactly; for example "System.Int32" matches an int property. Matched
        /// entries are removed, so whatever remains is reported as unknown to the group. An
        /// exception logs a notification and skips the rest of this group only; later sections
        /// still run.
        /// </summary>
        void processLoadedSettings(string currentSettingsName , Dictionary<string, Tuple<string, string>> propName2Value, List<string > result)  {
            try {
                ApplicationSettingsBase settings = FsB.MasterForm.UserSettings.SettingGroups[currentSettingsName];
                var props = GetProperties(settings).Where(p => p.GetIndexParameters().Length == 0).Where(p => p.CanWrite);
                result.Add(">> "+currentSettingsName );
                foreach (PropertyInfo prop in props) {
                    if (prop.Name.Equals("SettingsKey")) { continue; }  //internally - skip
                    if (propName2Value.TryGetValue(prop.Name, out var item)) { //found it in the input
                        if ( !prop.PropertyType.ToString().Equals (item.Item1)) { //scalar type check
                            result.Add("--- CANNOT SET " + prop.Name+" (Property type different) ~~ ");
                            continue; //CAN'T DO THIS
                        }
                        if (prop.PropertyType!=typeof(System.Collections.Specialized.StringCollection)) {
                            // JSON "null" deserializes to null for reference types and is reported
                            // as <NOT SET>.
                            var pVal = JsonSerializer.Deserialize(item.Item2, prop.PropertyType);
                            settings[prop.Name] = pVal;
                            result.Add("SET "+prop.Name + "= " + (pVal==null?"<NOT SET>" : pVal.ToString()));
                        } else {
                            // A StringCollection is read as a JSON string array; a null result
                            // becomes empty, and blank entries are dropped before copying.
                            var pVal = JsonSerializer.Deserialize(item.Item2, typeof(List<string>)) as List<string>;
                            if (pVal == null) {
                                pVal = new List<string>();
                            }
                            else {
                                pVal.RemoveAll(i => string.IsNullOrWhiteSpace(i)); //to be sure
                            }
                            var sc = new System.Collections.Specialized.StringCollection();
                            sc.AddRange(pVal.ToArray());
                            settings[prop.Name] = sc;
                            result.Add("SET " + prop.Name + "= " + (sc == null ? "<NOT SET>" : sc.ToString()));
                        }
                        propName2Value.Remove(prop.Name);
                    } else {
                        result.Add("--- CANNOT SET " + prop.Name+ " (Not found in the input file)");
                    }
                }
                foreach (var item in propName2Value.Keys) { //where you left off... the input not in the properties
                    result.Add("PROPERTY FROM THE INPUT FILE DOES NOT EXIST " + item);
                }
                // Database settings changed in memory also refresh the publishing state, as the
                // Save paths do.
                if (currentSettingsName.Equals("Database")) {
                    FsB.MasterForm.SetDbPublishingFromSettings(false);
                }
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Unable to (fully) process the properties for '"+currentSettingsName, ex);
            }
        }
        PropertyInfo[] GetProperties(object obj) {
            return obj.GetType().GetProperties();
        }

        private void saveToFileButton_Click(object sender, EventArgs e) {
            saveProperties(FsB.MasterForm.GetWorkDirectory());
        }
        private void loadButton_Click(object sender, EventArgs e) {
            loadProperties();
        }
        /// <summary>
        /// Guards against a cleared selection, which has index -1.
        /// </summary>
        private void ComboSettings_SelectedIndexChanged(object sender, EventArgs e) {
            if (comboSettings.SelectedIndex < 0) { return; }
            ApplicationSettingsBase settings= currentSettings();
            propertyGrid1.SelectedObject = settings ;
        }
        /// <summary>
        /// Marks the group currently selected in the combo, since the grid only ever shows that
        /// one.
        /// </summary>
        private void PropertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
            m_settingsChanged[currentSettingsName()] = true;
        }
        /// <summary>
        /// Saves the selected group whether or not it was flagged, then clears its flag so Cancel
        /// will not reload it.
        /// </summary>
        private void SaveGroupButton_Click(object sender, EventArgs e) {
            currentSettings().Save();
            string currentSettingsName = this.currentSettingsName();
            if (currentSettingsName.Equals("Database")) {
                FsB.MasterForm.SetDbPublishingFromSettings(false);
            }
            m_settingsChanged[currentSettingsName] = false;
        }
        private void FormSettings_Activated(object sender, EventArgs e) {
        }

        /// <summary>
        /// Shown fires after Load, so the combo is already filled when the import's revert branch
        /// reads the current group name.
        /// </summary>
        private void FormSettings_Shown(object sender, EventArgs e) {
            if (m_loadOnShown) {
                loadProperties(m_configFile);
            }
        }//FormSettings_Shown

        /// <summary>
        /// Runs from the constructor after InitializeComponent has wired
        /// comboDpi_SelectedIndexChanged, so setting SelectedIndex here fires it. It does not
        /// prompt, because either the group is not yet visible or the stored mode equals the index.
        /// Example: stored 2 selects index 2, PerMonitor, and 2 == 2 means no change.
        /// </summary>
        void fillComboDpi( ) {
            comboDpi.Items.Clear();
            foreach (var item in m_allDpiModes) {
                comboDpi.Items.Add(item);
            }
            if (!getDpiMode(out var currentMode)) {
                groupDpi.Visible = false; //not allowed
                return;
            }
            comboDpi.SelectedIndex =(int) currentMode;
            labelMode.Text = currentMode.ToString();
        }
        /// <summary>
        /// Returns true only when General.EnableDpiSettingsChange is true and Hidden.DpiMode
        /// exists. The name checks come first because the collection's indexer does not find absent
        /// names. A missing group or a value of an unexpected type throws, is logged, and yields
        /// false; on any false result the out value stays SystemAware.
        /// </summary>
        bool getDpiMode(out HighDpiMode dpi) {
            dpi = HighDpiMode.SystemAware;
            try {
                var general = getGeneralSettings();
                if (general==null) {
                    return false;
                }
                if (!general.PropertyValues.OfType<SettingsPropertyValue>().Any(p => p.Name == c_dpiAllowedProperty)) {
                    return false;
                }
                if (!(bool)general.PropertyValues[c_dpiAllowedProperty].PropertyValue) {
                    return false;
                }
                var hidden = getHiddenSettings();
                if (hidden==null) {
                    return false;
                }
                if (!hidden.PropertyValues.OfType<SettingsPropertyValue>().Any(p => p.Name == c_dpiProperty)) {
                    return false;
                }
                int imode = (int)hidden.PropertyValues[c_dpiProperty].PropertyValue;
                dpi = (HighDpiMode)imode;
                return true;
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION("getDpiMode", ex);
                return false;
            }
            
        }
        /// <summary>
        /// Changes only the in-memory value. It is persisted when the "Hidden" group is saved,
        /// which the caller arranges by flagging it for OK.
        /// </summary>
        bool setDpiMode(HighDpiMode dpi) {
            try {
                var hidden = getHiddenSettings();
                if (hidden==null) { return false; }
                if (!hidden.PropertyValues.OfType<SettingsPropertyValue>().Any(p => p.Name == c_dpiProperty)) {
                    return false;
                }
                int imode =(int) dpi;
                hidden.PropertyValues[c_dpiProperty].PropertyValue = imode;
                return true;
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION("setDpiMode", ex);
                return false;
            }
        }
        ApplicationSettingsBase getHiddenSettings() {
            return FsB.MasterForm.UserSettings.SettingGroups["Hidden"];
            
        }
        ApplicationSettingsBase getGeneralSettings() {
            return FsB.MasterForm.UserSettings.SettingGroups["General"];
        }


        /// <summary>
        /// Re-reads the stored mode rather than trusting the label. A mismatch with the chosen
        /// index means a user change, which needs confirmation.
        /// </summary>
        private void comboDpi_SelectedIndexChanged(object sender, EventArgs e) {
            if (!groupDpi.Visible) { return; }
            if (!getDpiMode(out var current)) {
                groupDpi.Visible = false;
                return;
            }
            if ((int)current != comboDpi.SelectedIndex) {
                if (FsB.PROMPT_WARNING("Are you sure you want to change this? (requires restart)", MessageBoxButtons.OKCancel)==DialogResult.Cancel) {
                    return;
                }
                // The index-to-mode cast relies on the order of m_allDpiModes.
                if (setDpiMode((HighDpiMode)comboDpi.SelectedIndex)) {
                    m_settingsChanged["Hidden"] = true;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when present, then the base form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a bottom button panel, a top panel holding the group selector and DPI
        /// box, and the PropertyGrid filling the rest. The event handlers are also attached here.
        /// </summary>
        private void InitializeComponent() {
            panel2 = new Panel();
            saveGroupButton = new Button();
            loadButton = new Button();
            saveToFileButton = new Button();
            cancelButton = new Button();
            okButton = new Button();
            resetButton = new Button();
            panel3 = new Panel();
            groupDpi = new GroupBox();
            label2 = new Label();
            labelMode = new Label();
            comboDpi = new ComboBox();
            label1 = new Label();
            comboSettings = new ComboBox();
            panel1 = new Panel();
            panel4 = new Panel();
            propertyGrid1 = new PropertyGrid();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            groupDpi.SuspendLayout();
            panel1.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            // panel2
            panel2.Controls.Add(saveGroupButton);
            panel2.Controls.Add(loadButton);
            panel2.Controls.Add(saveToFileButton);
            panel2.Controls.Add(cancelButton);
            panel2.Controls.Add(okButton);
            panel2.Controls.Add(resetButton);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 588);
            panel2.Margin = new Padding(4, 6, 4, 6);
            panel2.Name = "panel2";
            panel2.Size = new Size(1030, 164);
            panel2.TabIndex = 1;
            // saveGroupButton
            saveGroupButton.Anchor = AnchorStyles.Bottom;
            saveGroupButton.Font = new Font("Segoe UI", 9F);
            saveGroupButton.Location = new Point(522, 42);
            saveGroupButton.Margin = new Padding(4, 5, 4, 5);
            saveGroupButton.Name = "saveGroupButton";
            saveGroupButton.Size = new Size(126, 80);
            saveGroupButton.TabIndex = 7;
            saveGroupButton.Text = "SAVE GROUP";
            saveGroupButton.UseVisualStyleBackColor = true;
            saveGroupButton.Click += SaveGroupButton_Click;
            // loadButton
            loadButton.Anchor = AnchorStyles.Bottom;
            loadButton.BackColor = SystemColors.ControlLightLight;
            loadButton.Location = new Point(251, 42);
            loadButton.Margin = new Padding(4, 5, 4, 5);
            loadButton.Name = "loadButton";
            loadButton.Size = new Size(128, 80);
            loadButton.TabIndex = 6;
            loadButton.Text = "LOAD ...";
            loadButton.UseVisualStyleBackColor = false;
            loadButton.Click += loadButton_Click;
            // saveToFileButton
            saveToFileButton.Anchor = AnchorStyles.Bottom;
            saveToFileButton.BackColor = SystemColors.ControlLightLight;
            saveToFileButton.Location = new Point(114, 42);
            saveToFileButton.Margin = new Padding(4, 5, 4, 5);
            saveToFileButton.Name = "saveToFileButton";
            saveToFileButton.Size = new Size(128, 80);
            saveToFileButton.TabIndex = 5;
            saveToFileButton.Text = "SAVE TO ...";
            saveToFileButton.UseVisualStyleBackColor = false;
            saveToFileButton.Click += saveToFileButton_Click;
            // cancelButton
            cancelButton.Anchor = AnchorStyles.Bottom;
            cancelButton.Location = new Point(658, 42);
            cancelButton.Margin = new Padding(4, 5, 4, 5);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(114, 80);
            cancelButton.TabIndex = 4;
            cancelButton.Text = "CANCEL";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += cancelButton_Click;
            // okButton
            okButton.Anchor = AnchorStyles.Bottom;
            okButton.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            okButton.Location = new Point(780, 42);
            okButton.Margin = new Padding(4, 5, 4, 5);
            okButton.Name = "okButton";
            okButton.Size = new Size(126, 80);
            okButton.TabIndex = 3;
            okButton.Text = "SAVE ALL && CLOSE";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // resetButton
            resetButton.Anchor = AnchorStyles.Bottom;
            resetButton.Location = new Point(388, 42);
            resetButton.Margin = new Padding(4, 5, 4, 5);
            resetButton.Name = "resetButton";
            resetButton.Size = new Size(126, 80);
            resetButton.TabIndex = 2;
            resetButton.Text = "RESET GROUP";
            resetButton.UseVisualStyleBackColor = true;
            resetButton.Click += resetButton_Click;
            // panel3
            panel3.Controls.Add(groupDpi);
            panel3.Controls.Add(label1);
            panel3.Controls.Add(comboSettings);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(0, 0);
            panel3.Margin = new Padding(4);
            panel3.Name = "panel3";
            panel3.Size = new Size(1030, 161);
            panel3.TabIndex = 6;
            // groupDpi
            groupDpi.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            groupDpi.Controls.Add(label2);
            groupDpi.Controls.Add(labelMode);
            groupDpi.Controls.Add(comboDpi);
            groupDpi.Location = new Point(658, 12);
            groupDpi.Name = "groupDpi";
            groupDpi.Size = new Size(360, 140);
            groupDpi.TabIndex = 35;
            groupDpi.TabStop = false;
            groupDpi.Text = "High res rendering";
            // label2
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(27, 39);
            label2.Name = "label2";
            label2.Size = new Size(63, 21);
            label2.TabIndex = 2;
            label2.Text = "Current";
            // labelMode
            labelMode.AutoSize = true;
            labelMode.Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelMode.Location = new Point(122, 39);
            labelMode.Name = "labelMode";
            labelMode.Size = new Size(22, 21);
            labelMode.TabIndex = 1;
            labelMode.Text = "...";
            // comboDpi
            comboDpi.DropDownStyle = ComboBoxStyle.DropDownList;
            comboDpi.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboDpi.FormattingEnabled = true;
            comboDpi.Location = new Point(19, 75);
            comboDpi.Name = "comboDpi";
            comboDpi.Size = new Size(335, 30);
            comboDpi.TabIndex = 0;
            comboDpi.SelectedIndexChanged += comboDpi_SelectedIndexChanged;
            // label1
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 10.8F);
            label1.Location = new Point(15, 28);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(157, 30);
            label1.TabIndex = 7;
            label1.Text = "Settings Group";
            // comboSettings
            comboSettings.BackColor = SystemColors.Control;
            comboSettings.DropDownStyle = ComboBoxStyle.DropDownList;
            comboSettings.Font = new Font("Segoe UI", 10.8F);
            comboSettings.FormattingEnabled = true;
            comboSettings.Location = new Point(218, 24);
            comboSettings.Margin = new Padding(4, 5, 4, 5);
            comboSettings.Name = "comboSettings";
            comboSettings.Size = new Size(322, 38);
            comboSettings.TabIndex = 6;
            comboSettings.SelectedIndexChanged += ComboSettings_SelectedIndexChanged;
            // panel1
            panel1.Controls.Add(panel4);
            panel1.Controls.Add(panel3);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(4, 5, 4, 5);
            panel1.Name = "panel1";
            panel1.Size = new Size(1030, 588);
            panel1.TabIndex = 2;
            // panel4
            panel4.Controls.Add(propertyGrid1);
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new Point(0, 161);
            panel4.Margin = new Padding(4);
            panel4.Name = "panel4";
            panel4.Size = new Size(1030, 427);
            panel4.TabIndex = 7;
            // propertyGrid1
            propertyGrid1.Dock = DockStyle.Fill;
            propertyGrid1.Location = new Point(0, 0);
            propertyGrid1.Margin = new Padding(4, 6, 4, 6);
            propertyGrid1.Name = "propertyGrid1";
            propertyGrid1.Size = new Size(1030, 427);
            propertyGrid1.TabIndex = 4;
            propertyGrid1.PropertyValueChanged += PropertyGrid1_PropertyValueChanged;
            // FormSettings
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1030, 752);
            Controls.Add(panel1);
            Controls.Add(panel2);
            Font = new Font("Segoe UI", 9F);
            Margin = new Padding(4, 5, 4, 5);
            MinimumSize = new Size(1000, 600);
            Name = "FormSettings";
            Text = "Reconciler Settings";
            Activated += FormSettings_Activated;
            Load += FormSettings_Load;
            Shown += FormSettings_Shown;
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            groupDpi.ResumeLayout(false);
            groupDpi.PerformLayout();
            panel1.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }
    }//form
}//namespace

/*
 * Sets up DataGridView columns around a bulk load, gathers business units, applications and
 * application versions, writes application and composite lists or the API grid to Excel files,
 * loads a database chosen from settings or a dialog, prepares the work directory, and handles
 * grid, tab and tree events. Grids are filled in two steps: prepareGridForLoad hides the grid,
 * detaches the shared cell-change handler and builds columns and empty rows, and gridLoadCompleted
 * must follow to reattach the handler and show the grid again. Excel export changes the shared
 * static ApplEntity.DisplayAddOnProperties only for the length of one write and then restores it.
 * redisplayAll reads the m_redisplayRequestingTab field to skip the requesting tab and then clears
 * it.
 */
using InstallUtil;
using SDEF;
using SoaGui;
using SoaScapeLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace SoaBrowser2
{
    [SupportedOSPlatform("windows")]
    public partial class Form1 : FormMaster
    {
        #region GRID
        /// <summary>
        /// Hides the grid and unhooks dataGrid_CellValueChanged so that filling cells raises no
        /// change handling; gridLoadCompleted must be called afterwards to rehook it and show the
        /// grid. colTypes decides how many columns are created, while names, headers and writable
        /// flags are read by index up to colNames.Count. Non-TEXT columns at index altClrIdx or
        /// above get a pale yellow background; with the default of 999, only grids with that many
        /// columns would be affected.
        /// </summary>
        private void prepareGridForLoad(DataGridView grid, int rowCount, List<string> colNames, List<string> colHeaders, List<GridCellCode> colTypes, List<bool> writable,
            int pctXsize, int altClrIdx = 999)
        {
            grid.Visible = false;
            // Removing a handler that is not attached does nothing, so preparing the same grid
            // twice in a row is harmless.
            grid.CellValueChanged -= new DataGridViewCellEventHandler(dataGrid_CellValueChanged);
            grid.Rows.Clear();

            int cols = colNames.Count;
            grid.Columns.Clear();
            // Pick a kind of column for each column (switch does not work here)
            foreach (GridCellCode c in colTypes)
            {
                // BOOL gives a checkbox column, LINK a link column, and every other code a text
                // box column; each column's index equals its position in colTypes, which the
                // formatting loop below relies on.
                if (c == GridCellCode.BOOL)
                    grid.Columns.Add(new DataGridViewCheckBoxColumn(false));
                else if (c == GridCellCode.LINK)
                    grid.Columns.Add(new DataGridViewLinkColumn());
                else
                    grid.Columns.Add(new DataGridViewTextBoxColumn());
            }

            // Row auto-sizing is set to None again further down, so this setting only applies
            // while the columns are being configured.
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // each column formatting
            for (int c = 0; c < cols; c++)
            {
                grid.Columns[c].HeaderText = colHeaders[c];
                grid.Columns[c].Name = colNames[c];

                if (colTypes[c] == GridCellCode.TEXT)
                {
                    grid.Columns[c].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    grid.Columns[c].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Text columns get a fixed share of the current grid width in integer pixels,
                    // e.g. a 700-pixel grid with pctXsize 30 gives 700 * 30 / 100 = 210 pixels.
                    grid.Columns[c].Width = grid.Width * pctXsize / 100;
                }
                else if (c >= altClrIdx)
                    grid.Columns[c].DefaultCellStyle.BackColor = Color.LightGoldenrodYellow;

                // The column value type comes from the Entity.GridCellType lookup, keyed by the
                // cell code.
                grid.Columns[c].ValueType = Entity.GridCellType[colTypes[c]];
                grid.Columns[c].ReadOnly = !writable[c];
                if (colTypes[c] == GridCellCode.DATE)
                {
                    DataGridViewCellStyle style = grid.Columns[c].DefaultCellStyle;
                    style.Alignment = DataGridViewContentAlignment.TopRight;
                    grid.Columns[c].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                }
                else if (colTypes[c] == GridCellCode.BOOL)
                {
                    grid.Columns[c].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    grid.Columns[c].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
                }
                else
                    grid.Columns[c].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            }
            // Row headers, automatic sizing and header-height resizing stay off while the rows are
            // filled; gridLoadCompleted switches row headers back on and lets the header height
            // size itself.
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.RowHeadersVisible = false;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // All rows are created empty in one call, and callers fill the cell values afterwards;
            // a rowCount of zero or less leaves the grid with no rows.
            if (rowCount > 0)
                grid.Rows.Add(rowCount);
        } // prepareGridForLoad

        // gridLoadCompleted() - sets the styling/behaviour of the grid after loading
        // MessageParameters: grid - the grid (aka datagridview)
        private void gridLoadCompleted(DataGridView grid)
        {
            // Reattaches the handler removed in prepareGridForLoad; calling this method without
            // that earlier removal would attach the handler a second time, so it would then run
            // twice per change.
            grid.CellValueChanged += new DataGridViewCellEventHandler(dataGrid_CellValueChanged);

            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            grid.RowHeadersVisible = true;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Visible = true;
        } // gridLoadCompleted()
        #endregion GRID
        /// <summary>
        /// Walks the business units in getBusinessUnits order, internal before external, skipping
        /// infrastructure units, and appends each unit's applications after calling Sort on that
        /// unit's list.
        /// </summary>
        private List<Entity> getApplications()
        {
            List<Entity> allApplications = new List<Entity>();
            foreach (BusinessUnitEntity bu in getBusinessUnits())
            {
                if (bu.Infrastructure)
                    continue;
                List<ApplEntity> apps = bu.Applications;
                apps.Sort();
                allApplications.AddRange(apps);
            } // foreach BU

            return allApplications;
        } // getApplications

        /// <summary>
        /// Adds every entry of each application's Originated list for non-infrastructure units.
        /// When extended is true, it also adds the DeployedInDomain result for each service domain,
        /// but only when that result has two or more entries. For example, a version deployed twice
        /// in one domain contributes itself plus both deployments, three entries in all, while a
        /// single deployment adds nothing extra.
        /// </summary>
        private List<ApplEntity> getApplVersions(bool extended = false)
        {
            List<ApplEntity> allApplVersions = new List<ApplEntity>();
            foreach (BusinessUnitEntity bu in getBusinessUnits())
            {
                if (bu.Infrastructure)
                    continue;
                foreach (ApplEntity a in bu.Applications)
                {
                    foreach (ApplEntity ao in a.Originated)
                    {
                        allApplVersions.Add(ao);
                        if (extended)
                        {
                            foreach (ServiceDomainEntity d in SoaBrowser.AllServiceDomains)
                            {
                                List<ApplEntity> aod = ao.DeployedInDomain(d);
                                if (aod.Count > 1)
                                    allApplVersions.AddRange(aod);
                            }
                        }
                    }
                }
            } // foreach BU

            return allApplVersions;
        } // getApplVersions

        /// <summary>
        /// Internal and external units are sorted separately and then concatenated, so the two
        /// groups never interleave in the result.
        /// </summary>
        private List<BusinessUnitEntity> getBusinessUnits()
        {
            List<BusinessUnitEntity> allBu = SoaBrowser.AllInternalBusinessUnits.ToList();
            allBu.Sort();
            List<BusinessUnitEntity> ext = SoaBrowser.AllExternalBusinessUnits.ToList();
            ext.Sort();
            allBu.AddRange(ext);
            return allBu;
        } // getBusinessUnits

        /// <summary>
        /// Asks for the target file first and then for export options; cancelling either dialog
        /// writes nothing. The chosen name minus its extension is used as a base, e.g. picking
        /// report.xlsx writes report.xlsx and report(comp).xlsx for everything, plus
        /// report_&lt;domain&gt;.xlsx and report_&lt;domain&gt;(comp).xlsx for each selected
        /// domain. The first failed write stops all later writes.
        /// </summary>
        private void toolSaveExcel_Click(object sender, EventArgs e)
        {
            string filename = "";
            bool saveList = false, saveCompositeList = false, useNewLine = false, includeProperties = false;
            List<ServiceDomainEntity> domainList = new List<ServiceDomainEntity>();

            using (FormSaveExcel dlg = new FormSaveExcel())
            {
                using SaveFileDialog saveDlg = new SaveFileDialog();
                saveDlg.Filter = "Excel Files (*.xlsx) | *.xlsx";
                saveDlg.Title = "Select excel filename for saving Applications";
                if (saveDlg.ShowDialog() != DialogResult.OK)
                    return;
                // Removes the last five characters, the length of ".xlsx", so that suffixes can be
                // inserted before the extension is added back.
                filename = saveDlg.FileName.Substring(0, saveDlg.FileName.Length - 5); // trim off .xlsx
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                saveList = dlg.SaveAll;
                saveCompositeList = dlg.SaveComposites;
                domainList = dlg.DomainsToSave.ToList();
                useNewLine = dlg.UseNewLine;
                includeProperties = dlg.IncludeProperties;
            }
            bool propertiesState = ApplEntity.DisplayAddOnProperties;

            if (saveList)
            {
                // The export of everything uses SoaBrowser.AllApplications, converted to the
                // ComponentEntity base type that doSaveExcel takes.
                List<ComponentEntity> appList = SoaBrowser.AllApplications.ConvertAll(a => (ComponentEntity)a);
                if (!doSaveExcel(appList, includeProperties, filename + ".xlsx", useNewLine))
                    return;
                if (saveCompositeList)
                {
                    // Composites flagged IsRedundant are left out of every composite export.
                    List<ComponentEntity> compositeList
                      = SoaBrowser.AllComposites.FindAll(c => !c.IsRedundant).ConvertAll<ComponentEntity>(a => a);
                    if (!doSaveExcel(compositeList, includeProperties, filename + "(comp).xlsx", useNewLine))
                        return;
                }
            }
            // Domain exports run whether or not SaveAll was chosen. Each one holds that domain's
            // deployed applications and, if requested, the non-redundant composites deployed in
            // it.
            foreach (ServiceDomainEntity domain in domainList)
            {
                string domainFilename = filename + "_" + domain.Name;
                List<ComponentEntity> appList = domain.DeployedApplications.ConvertAll<ComponentEntity>(a => a);
                if (!doSaveExcel(appList, includeProperties, domainFilename + ".xlsx", useNewLine))
                    return;
                if (saveCompositeList)
                {
                    List<ComponentEntity> compositeList
                      = SoaBrowser.AllComposites.FindAll(c => !c.IsRedundant && c.IsDeployedInDomain(domain)).ConvertAll<ComponentEntity>(a => a);
                    if (!doSaveExcel(compositeList, includeProperties, domainFilename + "(comp).xlsx", useNewLine))
                        return;
                }
            }
        }
        /// <summary>
        /// Writes the API grid, dataGridServices, as it is currently shown; if SaveGrid returns
        /// false, its message is shown as a warning.
        /// </summary>
        private void toolSaveSrvExcel_Click(object sender, EventArgs e)
        {
            using SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = "Excel Files (*.xlsx) | *.xlsx";
            saveDlg.Title = "Select excel filename for saving APIs";
            if (saveDlg.ShowDialog() != DialogResult.OK)
                return;
            if (!new UtilExcel().SaveGrid(saveDlg.FileName, dataGridServices, out string msg))
                FsB.INFORM_WARNING(msg);
        }
        /// <summary>
        /// Sets the shared static ApplEntity.DisplayAddOnProperties to includeProperties only for
        /// this write and restores the earlier value in finally, so an exception cannot leave it
        /// changed. Returns false either after showing the message from a failed SaveDataAndExit or
        /// after any exception, which is logged and notified instead of being passed on.
        /// </summary>
        private bool doSaveExcel(List<ComponentEntity> apps, bool includeProperties, string fileName, bool useNewLine)
        {
            bool oldValue = ApplEntity.DisplayAddOnProperties;
            bool ret = false;
            try
            {
                ApplEntity.DisplayAddOnProperties = includeProperties;
                UtilExcel excel = new UtilExcel();
                // The wait cursor is reset in finally, whatever the outcome of the write.
                Cursor.Current = Cursors.WaitCursor;

                ret = excel.SaveDataAndExit(fileName, apps, useNewLine, out string msg);
                if (!ret)
                    FsB.INFORM_WARNING(msg);
            }
            catch (Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Saving Excel", ex);
                ret = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ApplEntity.DisplayAddOnProperties = oldValue;
            }
            return ret;
        }

        /// <summary>
        /// Copies dataGridApplications into a DataTable: one column per grid column, named after it
        /// and captioned with its header text, then one row per grid row, with values copied by
        /// column name.
        /// </summary>
        private DataTable tableFromApplGrid()
        {
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn dgColumn in dataGridApplications.Columns)
                dt.Columns.Add(dgColumn.Name).Caption = dgColumn.HeaderText;

            DataRow row = null;
            foreach (DataGridViewRow dgRow in dataGridApplications.Rows)
            {
                row = dt.NewRow();
                foreach (DataGridViewColumn dgColumn in dataGridApplications.Columns)
                {
                    row[dgColumn.Name] = dgRow.Cells[dgColumn.Name].Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        } //tableFromApplGrid();

        /// <summary>
        /// The first attempt may skip the selection dialog and reuse the last database. Every retry
        /// calls getDatabase with its defaults, so the dialog is always shown. Choosing Cancel on
        /// the prompt while no load has succeeded closes the form.
        /// </summary>
        private void getDatabaseOrClose()
        {
            bool success = getDatabase(true, true);
            while (!success && FsB.PROMPT("Database loading failed. Try again (another database)?\r\n"
                                         + "Otherwise, SoaBrowser will close.", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
            {
                success = getDatabase();
            }
            if (!success)
                Close();
        }
        /// <summary>
        /// The last database path is used directly only when trySkipDlg is true and the
        /// OpenDatabaseDialog setting is off. Otherwise, or when that path is empty or no longer
        /// exists, the selection dialog is shown. Cancelling the dialog returns false without
        /// loading anything.
        /// </summary>
        private bool getDatabase(bool trySkipDlg = false, bool tryCheck = false)
        {
            string optionalFile = "";

            if (!Properties.Settings.Default.OpenDatabaseDialog && trySkipDlg)
            {
                optionalFile = DatabaseSettings.Default.LastDatabase;
            }
            // The dialog is shown again until it yields a file that exists. The last and previous
            // database lists are saved to settings on every pass, before the file is checked, so
            // they persist even if the load later fails.
            while (string.IsNullOrEmpty(optionalFile) || !File.Exists(optionalFile))
            {
                using FormOpenDB formSelectDatabase = new FormOpenDB(DatabaseSettings.Default.LastDatabase,
                                                               DatabaseSettings.Default.PreviousDatabases,
                                                               DatabaseSettings.Default.DatabaseDirectory);
                if (formSelectDatabase.ShowDialog(this) != DialogResult.OK)
                    return false;
                DatabaseSettings.Default.LastDatabase = formSelectDatabase.LastDatabase;
                DatabaseSettings.Default.PreviousDatabases = formSelectDatabase.PreviousDatabases;
                DatabaseSettings.Default.Save();
                optionalFile = formSelectDatabase.SelectedFile;
            }

            // After a successful load, the labels show the database name and its save time, the
            // add-on properties display is reset to off, and setToggleEnable is called.
            if (FsB.LoadSoabrowserDatabase(false, optionalFile))
            {
                labelDbName.Text = "DB: " + SoaBrowser.DatabaseName;
                labelDateDB.Text = "Using DB saved on: " + Housekeeping.LastSaveTimeDate;
                ApplEntity.DisplayAddOnProperties = false;
                setToggleEnable();

                return true;
            }
            return false;

        }

        // returns false if opting to quit app
        public bool CheckWorkDirectory(string productName, List<string> subdirs)
        {
            // Makes sure the stored work directory exists, asking the user to choose one when it
            // is empty or missing, and always saves it with a trailing backslash. Then it expands
            // the bundled web and doc archives, checks the required subdirectories with one repair
            // attempt, and points the log, doc and web paths at subfolders of the work directory.
            string workDir = GetWorkDirectory();
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (string.IsNullOrEmpty(workDir) || !Directory.Exists(workDir))
                {
                    DialogResult res = DialogResult.OK;
                    // Loops until an existing folder is chosen. Cancel on the warning or on the
                    // folder dialog ends the loop.
                    while (res == DialogResult.OK && !Directory.Exists(workDir))
                    {
                        // A placeholder text stands in for the path in the warning when the
                        // setting is empty.
                        string unknownDir = string.IsNullOrEmpty(workDir) ? "<setting missing>" : workDir;
                        res = FsB.PROMPT_WARNING("Could not locate the work directory (" + unknownDir + ") \r\n"
                            + " You have to select or create it\r\n"
                            + "Cancel will terminate " + productName,
                            MessageBoxButtons.OKCancel);
                        if (res != DialogResult.OK)
                            break;
                        dlg.Reset();
                        dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                        res = dlg.ShowDialog();
                        if (res == DialogResult.OK)
                        {
                            // The trailing backslash lets later paths be built by plain
                            // concatenation, e.g. choosing a folder Work gives Work\ and a log
                            // path Work\LOG.
                            workDir = dlg.SelectedPath + "\\";
                        }
                    }
                    // Reached after a cancel or after a valid choice; only an existing folder is
                    // ever stored.
                    if (!Directory.Exists(workDir))
                        return false;  // means user opted to quit app
                    SetWorkDirectory(workDir);
                }
                else
                {
                    // An existing folder stored without a trailing backslash gets one and is saved
                    // back, so later concatenation works the same way.
                    if (!workDir.EndsWith("\\"))
                    {
                        workDir = workDir + "\\";
                        SetWorkDirectory(workDir);
                    }
                }
            }
            // The work directory is read back from the setting here, so the path just stored is
            // the one used.
            var inst = new ClickOnceUtil(GetWorkDirectory(), "work.zip", "web.zip", "doc.zip");
            // A non-empty message is passed to LOG when the web folder was expanded and to
            // LOG_NOTIFY when it was not; an empty message logs nothing. The doc step below
            // follows the same rule.
            bool webWasExpanded = inst.OnSetupExpandWeb(out string str);
            if (!string.IsNullOrWhiteSpace(str))
            {
                if (webWasExpanded)
                    OutputLog.LOG("Expanded web subdirectory: " + str, OutputLog.LOG_TYPE.ERRORLOG);
                else
                    OutputLog.LOG_NOTIFY(str, OutputLog.LOG_TYPE.ERRORLOG);
            }
            bool docWasExpanded = inst.OnSetupExpandDoc(out str);
            if (!string.IsNullOrWhiteSpace(str))
            {
                if (docWasExpanded)
                    OutputLog.LOG("Expanded doc subdirectory: " + str, OutputLog.LOG_TYPE.ERRORLOG);
                else
                    OutputLog.LOG_NOTIFY(str, OutputLog.LOG_TYPE.ERRORLOG);
            }

            // check for all subdirectories
            if (!FsB.EnsureWorkSubdirectories(workDir, subdirs, out string msg, false))
            {
                // Runs only when the first subdirectory check fails. The resulting message is
                // always logged; it is also passed to LOG_NOTIFY when expansion succeeds, and
                // shown in a FormHints window offset 30 pixels from the form when it fails.
                bool ret = inst.ExpandWORK(out msg, "C:\\R\\Reconciler-WORK", "C:\\tryHere");
                OutputLog.LOG(msg, OutputLog.LOG_TYPE.ERRORLOG);
                if (ret)
                    OutputLog.LOG_NOTIFY(msg, OutputLog.LOG_TYPE.ERRORLOG);
                else
                {
                    using (FormHints form = new FormHints(this, new Point(Location.X + 30, Location.Y + 30)))
                    {
                        form.SetText(msg);
                        form.ShowDialog();
                    }
                }

                // check again 
                if (!FsB.EnsureWorkSubdirectories(workDir, subdirs, out msg, true))
                {
                    // The second check, called with true as its last argument, is final: if it
                    // still fails, startup ends with a warning and false is returned.
                    FsB.INFORM_WARNING(productName + " has to close due to error(s) occuring while "
                        + "creating the working directories. " + msg);
                    return false;
                }
            }

            // The log path has no trailing separator, while the doc and web paths end with one.
            OutputLog.SetLogDirectoryPath(workDir + "LOG");
            Doc.SetDocDirectoryPath(workDir + "DOC\\");
            FsB.SetWebDirectoryPath(workDir + "web\\");
            return true;
        }

        #region EventHandlers
        /// <summary>
        /// Redraws every tab's view except the one stored in m_redisplayRequestingTab; when that
        /// field is null, all six views are redrawn. The field is cleared at the end, so the next
        /// call redraws everything unless it is set again first.
        /// </summary>
        private void redisplayAll()
        {
            if (m_redisplayRequestingTab == null || m_redisplayRequestingTab != tabApplications)
                redisplayApplGrid();
            if (m_redisplayRequestingTab == null || m_redisplayRequestingTab != tabApplVersions)
                redisplayApplVerGrid(true);
            if (m_redisplayRequestingTab == null || m_redisplayRequestingTab != tabComposites)
                redisplayCompositeGrid();
            if (m_redisplayRequestingTab == null || m_redisplayRequestingTab != tabTree)
                redisplayAssetsTree();
            if (m_redisplayRequestingTab == null || m_redisplayRequestingTab != tabInterconnections)
                redisplayInterconnectionsTree();
            if (m_redisplayRequestingTab == null || m_redisplayRequestingTab != tabApis)
                redisplayServiceGrid();
            m_redisplayRequestingTab = null;
        }
        private void menuSoaScape_Click(object sender, EventArgs e)
        {
            MenuSoaScapeClick(sender, e);
        }

        private void menuArchi_Click(object sender, EventArgs e)
        {
            // A null result means the form could not be opened, and the reason returned in warning
            // is shown.
            Form formArchi2 = FsB.EnforceForm(typeof(FormArchi2), out string warning);
            if (formArchi2 == null)
                FsB.INFORM_WARNING("Cannot open: " + warning);
        }
        private void dataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine(((DataGridView)sender).Name + " " + "CellValueChanged");

            // The only check is that the sender is a grid; any other control type raises an
            // exception.
            if (sender == null)
                return;
            else if (!(sender is DataGridView))
                throw new Exception("Internal error in dataGrid_CellValueChanged! Grid event invoked from another control: " + sender.GetType().ToString());

        }

        private void dataGrid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // A negative column index means the row header was clicked, so there is nothing to
            // handle.
            if (e.ColumnIndex < 0)
                return;
            DataGridViewColumn column = grid.Columns[e.ColumnIndex];
            Console.WriteLine(grid.Name + " CellMouseUp " + column.CellType.ToString());
            // Ending the edit on mouse-up commits a checkbox click at once, so the value change is
            // raised without the user leaving the cell.
            if (column.CellType == typeof(DataGridViewCheckBoxCell))
                grid.EndEdit();
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine(((DataGridView)sender).Name + " " + "dataGrid_CellContentClick");
        }

        private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            Console.WriteLine(((DataGridView)sender).Name + " " + "dataGrid_CurrentCellChanged");
        }

        private void dataGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            Console.WriteLine(((DataGridView)sender).Name + " " + "dataGrid_CurrentCellDirtyStateChanged");
        }

        private void menuAddNewAppl_Click(object sender, EventArgs e)
        {
            SoaBrowser.AddApplication(null, "ERROR!", false);
        }

        private void dataGrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine(((DataGridView)sender).Name + " " + "CellContentDoubleClick");

            if (!(sender is DataGridView grid))
                return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            
            // Replaces the link cell with a text box cell holding the same value, so the cell can
            // be edited as text. The column stays a link column, so other rows keep their links.
            if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewLinkCell))
            {
                // A link cell with no value becomes an empty text cell.
                string url = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString();
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex] = new DataGridViewTextBoxCell();
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = url;
            }
        }

        private void dataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine(((DataGridView)sender).Name + " " + "CellClick");

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (sender is not DataGridView datagrid)
                return;
            // A link is opened only if its text is an existing file, an existing directory or a
            // well-formed absolute URI; a null value fails all three checks and leads to the
            // message.
            if (datagrid.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewLinkCell))
            {
                string url = datagrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString();
                if (File.Exists(url) || Directory.Exists(url) || Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    FsB.ExecuteShell(url);
                else
                  FsB.INFORM("Link is neither an existing file path nor a valid URL");
            }
        }
        /// <summary>
        /// Double-clicking the tab strip redraws the views on the selected tab: the three grids are
        /// matched directly and the two trees through their split containers. The type test is an
        /// exact match, so controls of other types, and grids not listed, are ignored.
        /// </summary>
        private void tabControlPortfolio_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            foreach (Control ctrl in tabControlPortfolio.SelectedTab.Controls)
            {
                if (ctrl.GetType() == typeof(DataGridView))
                {
                    if (ctrl == dataGridApplications)
                        redisplayApplGrid();
                    else if (ctrl == dataGridApplVersions)
                        redisplayApplVerGrid(true);
                    else if (ctrl == dataGridComposites)
                        redisplayCompositeGrid();
                }
                else if (ctrl == splitContainer2)
                    redisplayAssetsTree();
                else if (ctrl == splitContainer3)
                    redisplayInterconnectionsTree();
            }
        }
        private void menuDeleteAppl_Click(object sender, EventArgs e)
        {

        }

        private void splitContainer2_Panel2_DoubleClick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Expands the whole subtree under the selected node of the tree that opened the context
        /// menu. The tree is hidden meanwhile so that it redraws once, after all nodes are
        /// expanded.
        /// </summary>
        private void menuExpandAll_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem formItem = sender as ToolStripMenuItem;
            if (formItem == null)
                return;
            ContextMenuStrip owner = formItem.Owner as ContextMenuStrip;
            if (owner == null)
                return;
            // The cast assumes the context menu was opened from a TreeView.
            TreeView tree = (TreeView)(owner.SourceControl);
            if (tree.SelectedNode != null)
            {
                tree.Visible = false;
                tree.SelectedNode.ExpandAll();
                tree.Visible = true;
            }
        }

        /// <summary>
        /// A click with any mouse button makes the clicked node the selected node, so menu actions
        /// apply to it.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            (sender as TreeView).SelectedNode = e.Node;
        }

        private void assetsMenuSelect_Click(object sender, EventArgs e)
        {
            changeTree1Layout();
        }
        /// <summary>
        /// Saves AssetTreeDisplayChoice.LastUsed before the dialog and repopulates the view options
        /// combo afterwards in every case. OK redraws the tree. On cancel, the tree is redrawn only
        /// if LastUsed changed during the dialog; otherwise the combo is set back to the current
        /// choice.
        /// </summary>
        private void changeTree1Layout()
        {
          using FormAssetSelectDlg dlg = new FormAssetSelectDlg();

          var lastUsed = AssetTreeDisplayChoice.LastUsed;
          DialogResult rslt = dlg.ShowDialog();
          populateComboViewOptions();
          if (rslt == DialogResult.OK)
            redisplayAssetsTree();
          else if (!AssetTreeDisplayChoice.LastUsed.Equals(lastUsed))
          {
            FsB.INFORM("Needs to redisplay - the previous View Options have been deleted or renamed!");
            redisplayAssetsTree();
          }
          else
            comboViewOptions.SelectedItem = AssetTreeDisplayChoice.GetCurrentChoice();
        }

        /// <summary>
        /// Shows the selected node's entity in the grid next to the tree it came from: treeView1
        /// uses gridSelectedEntity1, and any other tree uses gridSelectedEntity2. Nodes without a
        /// tag are ignored, as are tags whose type is not a subclass of SoaEntity, which also
        /// excludes SoaEntity itself.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!(sender is TreeView tree))
                return;
            TreeNode selectedNode = tree.SelectedNode;
            if (selectedNode == null || selectedNode.Tag == null)
                return;
            if (selectedNode.Tag.GetType().IsSubclassOf(typeof(SoaEntity)))
            {
                SoaEntity entity = selectedNode.Tag as SoaEntity;
                if (tree == treeView1)
                    populateOwnGrid(gridSelectedEntity1, entity);
                else
                    populateOwnGrid(gridSelectedEntity2, entity);
            }
        }

        private void contextMenuAssets_Opening(object sender, CancelEventArgs e)
        {
            assetsMenuShowContacts.Checked = ApplEntity.ShowContactsAsProperties;  // remember state between usages
            e.Cancel = false;
        }

        private void treeView_MouseUp(object sender, MouseEventArgs e)
        {
            // On right mouse-up, selects the node under the pointer, or keeps the previous
            // selection when the pointer is over blank space. It then adapts the context menu to
            // the selected node's entity: arrangeContacts gets false for composite applications
            // and links and true for every other type.
            if (e.Button != MouseButtons.Right)
                return;
            if (sender is not TreeView tree)
                return;
            Point pos = new Point(e.X, e.Y);
            TreeNode selNode = tree.GetNodeAt(pos);
            if (selNode != null)
            {
                TreeNode current = tree.SelectedNode;
                tree.SelectedNode = selNode;
            }

            SoaEntity entity = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as SoaEntity;
            if (entity == null)
                return;
            Type entType = entity.GetType();
            assetsMenuDependencies.Visible = entType.IsSubclassOf(typeof(AgentEntity));  // that is BIZ or APPLICAION or UI
            if (entType == typeof(ApplEntity))
                arrangeContacts(true);
            else if (entType == typeof(CompositeApplEntity))
                arrangeContacts(false);
            else if (entType == typeof(LinkEntity))
                arrangeContacts(false);
            else
                arrangeContacts(true);
        }
        #endregion
    }
}

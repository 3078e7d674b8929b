/*
 * Static helper hub for the Windows Forms front end. It loads the database, tracks the one search,
 * hint and agent-select pop-up that may be open at a time, and keeps tree and grid selection state
 * in control Tags. Tree highlighting stores the highlighted nodes as a List<TreeNode> in
 * TreeView.Tag, which the search and browse helpers read back. Toggle buttons store 0 or 1 in
 * their Tag. Tree-building helpers create nodes tagged with entities and add consumer, endpoint
 * and policy branches. A master form must be registered through SetMasterForm before layouts, tree
 * choices or top-level forms are used, since those go through it.
 */
using SoaScapeLib;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace SoaGui
{
    /// <summary>
    /// Windows-only, since the class builds on Windows Forms, the user32 and Shcore imports and
    /// WebView2.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static class FsB
    {
        public const string IMPLEMENTED_BY_SUBCLASS = "Must be implemented by subclass. ";
        private const uint c_transparentColorUint = 4294967040u;

        /// <summary>
        /// Domain the forms show by default. LoadSoabrowserDatabase sets it to the first loaded
        /// domain and PropagateSelectedDomainChange replaces it. It stays null while no domain is
        /// configured.
        /// </summary>
        public static SoaScapeLib.ServiceDomainEntity CurrentServiceDomain { get; private set; } = null;
        public static bool MayChangeDatabase { get; set; } = false;

        /// <summary>
        /// Defaults to the drive root until SetWebDirectoryPath stores the configured folder;
        /// nothing here checks that the path exists.
        /// </summary>
        public static string WebDirectoryPath { get; private set; } = @"C:\";

        /// <summary>
        /// Win32 call reporting a key's state at the moment of the call rather than from the
        /// message queue; a negative result (high bit set) means the key is down.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern short GetAsyncKeyState(int vKey);

        /// <summary>
        /// Win32 call that sets the DPI awareness level of the whole process.
        /// </summary>
        [DllImport("Shcore.dll")]
        private static extern bool SetProcessDpiAwareness(int aware);

        /// <summary>
        /// Read by both policy consumer listings: while false, hosts whose IP address is in the
        /// caller's ignore list are left out of the tree.
        /// </summary>
        public static bool ShowSpecialConsumers { get; set; }
        public static bool ShowSpecialEndpoints { get; set; }

        public static void SetWebDirectoryPath(string webDirectory)
        {
            WebDirectoryPath = webDirectory;
        }

        /// <summary>
        /// Maps true to awareness level 1 (system DPI aware) and false to level 0 (DPI unaware).
        /// </summary>
        public static void SetDpiAwareness(bool dpiAware)
        {
            SetProcessDpiAwareness(dpiAware ? 0x01 : 0x00);
        }

        /// <summary>
        /// Shortens text so it fits roughly within width pixels on one line in the given font. Null
        /// or blank text gives an empty string, and text whose measured width already fits is
        /// returned unchanged.
        /// </summary>
        public static string TruncateForLabel(string text, int width, int height, Font font)
        {
            if (String.IsNullOrWhiteSpace(text))
                return String.Empty;
            Size maxSize = new(width, height);
            if (width > 0) maxSize.Width = width;
            // Measures on a single line with left and right padding, as a label draws it, so the
            // width compared next includes that padding.
            Size textSize = TextRenderer.MeasureText(text, font, maxSize, TextFormatFlags.SingleLine | TextFormatFlags.LeftAndRightPadding);
            int pws = textSize.Width;
            if (pws <= width)
                return text;
            // Scales the character count by the ratio of allowed to measured width, assuming
            // characters of similar width. Example: 40 characters measuring 200 pixels for a width
            // of 100 give 40 * 100 / 200 = 20, and 15 is passed on after the margin of 5.
            int max = (text.Length * width) / pws;
            return UtilString.UpTo(text, max - 5);
        }
        /// <summary>
        /// Signals a status on a tool strip item by colour alone: a red background when value is
        /// true, light gray otherwise.
        /// </summary>
        public static void ShowStatus(ToolStripItem label, bool value)
        {
            if (value)
                label.BackColor = Color.FromArgb(233, 63, 46);
            else
                label.BackColor = Color.LightGray;
        }
        /// <summary>
        /// Swaps the label image between the folder6b resource (value true) and folder6a (value
        /// false). The bool stored in the current image's Tag records which one is shown, so the
        /// resource is fetched only when the state changes or the image has no Tag yet. The label
        /// must already have an image, because its Tag is read before any replacement.
        /// </summary>
        public static void ShowRegistryLoaded(ToolStripItem label, bool value)
        {

            if (value)
            {
                if ((label.Image.Tag == null) || ((bool)label.Image.Tag == false))
                {
                    label.Image = (Image)Properties.Resources.ResourceManager.GetObject("folder6b");
                    // Tags the new image with its state so the next call with the same value skips
                    // reloading the resource.
                    label.Image.Tag = value;
                }
            }
            else
            {
                if ((label.Image.Tag == null) || ((bool)label.Image.Tag == true))
                {
                    label.Image = (Image)Properties.Resources.ResourceManager.GetObject("folder6a");
                    label.Image.Tag = value;
                }
            }

        }
        /// <summary>
        /// Deletes the given entities after a Yes/No confirmation and logs each deletion. An empty
        /// list returns false without asking, and answering No returns false.
        /// </summary>
        public static bool DeleteAll(List<Entity> toDelete)
        {
            if (toDelete.Count == 0)
                return false;
            bool retVal = true;
            // Builds the plural for the prompt from the first entity's class name alone, so a
            // mixed list is worded after its first element.
            String clNames = toDelete[0].EntityClassName + "s";
            if (MessageBox.Show("Are you sure you want to delete " + toDelete.Count.ToString() + " " + clNames + "?", "CONFIRM DELETING " + clNames, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                return false;
            Entity lastEntity = null;
            try
            {
                String name = "";
                foreach (Entity e in toDelete)
                {
                    // Entities whose Deleting flag is already set are passed over.
                    if (!e.Deleting)
                    {
                        if (e.IsSoaEntity)
                        {
                            SoaEntity soaEntity = e as SoaEntity;
                            // Infrastructure entities need a second confirmation. Answering No
                            // skips only that entity, and the loop carries on with the rest.
                            if (soaEntity.Infrastructure)
                                if (MessageBox.Show("Are you sure? Deleting auto-generated INFRASRUCTURE entity " + soaEntity.VerboseName, "CONFIRM DELETING " + clNames, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                                    continue;
                        }
                        // Remembered before calling Delete so the catch below can name the entity
                        // that failed.
                        lastEntity = e;
                        name = e.VerboseName;
                        e.Delete();
                        OutputLog.LOG("Entity deleted: " + name, OutputLog.LOG_TYPE.STANDARD);
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception ends the loop, so entities after the failing one are not deleted.
                // retVal is left at true, so the method still reports true once the user
                // confirmed.
                OutputLog.PROCESS_EXCEPTION(lastEntity == null ? "Internal error" : "Could not delete " + lastEntity.Name, exc);
            }

            return retVal;
        }

        /// <summary>
        /// Loads the database with full or restricted access and prepares the global domain state.
        /// Each exit path closes the log opened at the start. The result is false when loading
        /// fails or throws, and true otherwise.
        /// </summary>
        public static bool LoadSoabrowserDatabase(bool fullAccess, string databaseName = null, Form owner = null)
        {
            bool retVal;
            try
            {
                OutputLog.OPEN_LOG("DB_Load", null, null);
                OutputLog.LOG_TIME("Database Load Start", OutputLog.LOG_TYPE.STANDARD);
                // Runs before LoadDB and inside the try, so an exception from it is reported as a
                // database load error.
                IntermediaryEntity.GetInitialIntermediaryXml(null);

                if (!SoaBrowser.LoadDB(databaseName, fullAccess))
                {
                    OutputLog.LOG_NOTIFY("Internal error! Cannot load the database: " + SoaBrowser.DatabaseName + "\r\nLast Error: " + SoaBrowser.LastError, OutputLog.LOG_TYPE.ERROR, owner);
                    OutputLog.CLOSE_LOG();
                    return false;
                }
                // The internal lock is cleared only after a successful load; on failure the method
                // has already returned.
                SoaBrowserProxy.ClearInternalDbLock();
                OutputLog.LOG_TIME("Database Load Completed", OutputLog.LOG_TYPE.STANDARD);
                OutputLog.CLOSE_LOG();
                // With no service domain the user is pointed to the configuration menu, and
                // CurrentServiceDomain keeps its previous value. Otherwise the first domain
                // becomes current and the tree display choices are ensured.
                if (SoaBrowser.AllServiceDomains.Count == 0)
                {
                    INFORM("You need to configure at least one Service Domain. Invoke the menu 'Configure Infrastructure'!");
                }
                else
                {
                    CurrentServiceDomain = SoaBrowser.AllServiceDomains.First();
                    AssetTreeDisplayChoice.EnsureChoices(false);
                }
                retVal = true;
            }
            catch (Exception exc)
            {
                retVal = false;
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Error loading database" + SoaBrowser.DatabaseName, exc);
                OutputLog.CLOSE_LOG();
            }
            return retVal;
        }
        /// <summary>
        /// The search pop-up counts as active while an instance is held and it is neither disposing
        /// nor disposed.
        /// </summary>
        public static bool IsSearchActive =>
            ((c_searchActive.Value != null) && (!c_searchActive.Value.Disposing && !c_searchActive.Value.IsDisposed));
        /// <summary>
        /// Caption of the active search pop-up, or an empty string when none is active, so callers
        /// need no null check.
        /// </summary>
        public static string BrowsingCaption
        {
            get
            {
                if (!IsSearchActive)
                    return "";
                else
                    return c_searchActive.Value.BrowsingCaption;
            }
        }

        /// <summary>
        /// True while an agent multi-select dialog registered by DoMenuSelectAgents is held and is
        /// neither disposing nor disposed.
        /// </summary>
        public static bool IsAgentSelectActive =>
            ((c_agentSelectActive.Key != null) && (!c_agentSelectActive.Value.Disposing && !c_agentSelectActive.Value.IsDisposed));

        /// <summary>
        /// Same rule as IsSearchActive, applied to the hints pop-up.
        /// </summary>
        public static bool IsHintsActive => (c_hintsActive.Value != null) && (!c_hintsActive.Value.Disposing) && (!c_hintsActive.Value.IsDisposed);

        /// <summary>
        /// Each pop-up kind is tracked as one pair of owner form and pop-up. The default pair holds
        /// nulls, which the Is...Active properties read as inactive. At most one of each kind is
        /// tracked, because the takeOver methods close the previous one before replacing the pair.
        /// </summary>
        private static KeyValuePair<Form, FormSearch> c_searchActive = new KeyValuePair<Form, FormSearch>();
        private static KeyValuePair<Form, FormAgentMultiSelect> c_agentSelectActive = new KeyValuePair<Form, FormAgentMultiSelect>();
        private static KeyValuePair<Form, FormHints> c_hintsActive = new KeyValuePair<Form, FormHints>();
        /// <summary>
        /// Shared toggle image list, created on first use by InitializeToggle and used whenever a
        /// toggle helper is given no list of its own.
        /// </summary>
        private static ImageList c_imageListToggle = null;
        /// <summary>
        /// Set while INFORM_BLOCK shows its message box; further INFORM_BLOCK calls are dropped
        /// until that box closes.
        /// </summary>
        private static bool c_isBlocked = false;
        /// <summary>
        /// Set by SetMasterForm. The MasterForm property hides it once the form is disposed.
        /// </summary>
        private static FormMaster c_masterForm = null;
        /// <summary>
        /// Types of registered top-level forms. The lists after it hold the subsets flagged in
        /// RegisterTopLevelForm, and EnforceForm checks the two registry lists.
        /// </summary>
        private static List<Type> c_topLevelForms = new List<Type>();
        private static List<Type> c_reqDomains = new List<Type>();
        private static List<Type> c_reqRegistry = new List<Type>();
        private static List<Type> c_reqRegistryLoaded = new List<Type>();
        /// <summary>
        /// Window layouts keyed by form type name, optionally followed by '-' and a caller key.
        /// Each value holds the ';'-separated parts of one stored setting; the first part has the
        /// form key=state,x,y,width,height.
        /// </summary>
        private static Dictionary<String, String[]> c_layouts = new Dictionary<String, String[]>();

        /// <summary>
        /// Closes any open search pop-up, whichever form owns it, before recording the new owner
        /// and pop-up.
        /// </summary>
        private static void takeOverSearch(Form newSearchOwner, FormSearch newSearchForm)
        {
            if (IsSearchActive)
                c_searchActive.Value.Close();
            c_searchActive = new KeyValuePair<Form, FormSearch>(newSearchOwner, newSearchForm);
        }

        /// <summary>
        /// Closes the search pop-up when aForm is null or owns it, and returns true if one was
        /// closed. The pair is not reset, so IsSearchActive turns false through the closed form's
        /// disposed state.
        /// </summary>
        public static bool CloseSearchIfActive(Form aForm = null)
        {
            if (IsSearchActive)
                if (aForm == null || c_searchActive.Key == aForm)
                {
                    c_searchActive.Value.Close();
                    return true;
                }
            return false;
        }

        /// <summary>
        /// True while the active search pop-up reports BrowseOnly. The overloads below narrow this
        /// to one owner form, and then to one browsed control.
        /// </summary>
        public static bool IsBrowsingActive()
        {
            return IsSearchActive && c_searchActive.Value.BrowseOnly;
        }

        public static bool IsBrowsingActive(Form aForm)
        {
            if (aForm == null)
                return false;
            return IsSearchActive && c_searchActive.Value.BrowseOnly && c_searchActive.Key == aForm;
        }

        public static bool IsBrowsingActive(Form aForm, Control control)
        {
            if (aForm == null)
                return false;
            return IsSearchActive && c_searchActive.Value.BrowseOnly && c_searchActive.Key == aForm && control == c_searchActive.Value.BrowsedControl;
        }

        /// <summary>
        /// Returns the entities behind the active browse: for a tree, the highlighted nodes held in
        /// its Tag; for a grid, the selected rows. Without an active browse, or for other controls,
        /// the list is empty, never null. Only nodes and rows tagged with an Entity are included.
        /// </summary>
        public static List<Entity> BrowsedEntities()
        {
            List<Entity> entities = new();
            if (!IsSearchActive || !c_searchActive.Value.BrowseOnly)
                return entities;
            Control control = c_searchActive.Value.BrowsedControl;

            if (control is TreeView && control.Tag is List<TreeNode>)
            {
                foreach (TreeNode node in control.Tag as List<TreeNode>)
                    if (node.Tag is Entity)
                        entities.Add(node.Tag as Entity);
            }
            else if (control is DataGridView)
            {
                foreach (DataGridViewRow row in (control as DataGridView).SelectedRows)
                    if (row.Tag is Entity)
                        entities.Add(row.Tag as Entity);
            }
            return entities;
        }

        /// <summary>
        /// Same close-then-replace rule as takeOverSearch, applied to hints.
        /// </summary>
        private static void takeOverHints(Form newHintsOwner, FormHints newHintsForm)
        {
            if (IsHintsActive)
                c_hintsActive.Value.Close();
            c_hintsActive = new KeyValuePair<Form, FormHints>(newHintsOwner, newHintsForm);
        }

        /// <summary>
        /// Reuses the hints pop-up if this form already owns an open one. Otherwise it opens a new
        /// one at where, after closing any other form's hints. The location only applies when a new
        /// pop-up is created.
        /// </summary>
        private static FormHints getMyHintsForm(FormRoot aForm, Point where)
        {
            if (c_hintsActive.Key == aForm && IsHintsActive)
            {
                return c_hintsActive.Value;
            }
            FormHints dlg = new (aForm, where, true);
            takeOverHints(aForm, dlg);
            dlg.Show();
            return dlg;
        }


        /// <summary>
        /// Unlike CloseSearchIfActive, this also resets the tracked pair to nulls after closing.
        /// </summary>
        public static bool CloseHintsIfActive(Form aForm = null)
        {
            if (IsHintsActive)
                if (aForm == null || c_hintsActive.Key == aForm)
                {
                    c_hintsActive.Value.Close();
                    c_hintsActive = new KeyValuePair<Form, FormHints>(null, null);
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Five pixels in from the form's top-left corner, in the screen coordinates that Left and
        /// Top use.
        /// </summary>
        public static Point DefaultPopupLocation(Form aForm)
        {
            return new Point(aForm.Left + 5, aForm.Top + 5);
        }

        /// <summary>
        /// Shows a one-off modal pop-up owned by aForm. It is not tracked as the form's hints, so
        /// it neither replaces DoHints pop-ups nor is replaced by them.
        /// </summary>
        public static void ShowInfoPopup(Form aForm, string textToShow, Point where, int width = -1)
        {
            FormHints dlg = new (null, where, false);
            dlg.SetText(textToShow, width);
            dlg.ShowDialog(aForm);
        }
        /// <summary>
        /// Sets the text of this form's hints pop-up, creating it if needed, and returns it. A
        /// width of -1 is passed to SetText unchanged, and checkVisible is passed to
        /// CheckDoNotOpenVisible.
        /// </summary>
        public static FormHints DoHints(FormRoot aForm, string textToShow, Point where, int width = -1, bool checkVisible = true)
        {
            FormHints dlg = getMyHintsForm(aForm, where);
            dlg.SetText(textToShow, width);
            dlg.CheckDoNotOpenVisible(checkVisible);
            return dlg;
        }

        /// <summary>
        /// Runs the same steps as DoHints on the same tracked pop-up.
        /// </summary>
        public static FormHints DoHintAndPoint(FormRoot aForm, string textToShow, Point where, int width = -1, bool checkVisible = true)
        {
            FormHints dlg = getMyHintsForm(aForm, where);
            dlg.SetText(textToShow, width);
            dlg.CheckDoNotOpenVisible(checkVisible);
            return dlg;
        }

        /// <summary>
        /// Same close-then-replace rule as takeOverSearch, applied to the agent multi-select
        /// dialog.
        /// </summary>
        private static void takeOverAgentSelect(Form newOwner, FormAgentMultiSelect newSelectForm)
        {
            if (IsAgentSelectActive)
                c_agentSelectActive.Value.Close();
            c_agentSelectActive = new KeyValuePair<Form, FormAgentMultiSelect>(newOwner, newSelectForm);
        }

        /// <summary>
        /// Opens a search pop-up over the control that opened the clicked item's context menu. The
        /// sender must be exactly a ToolStripMenuItem, and the control exactly a TreeView or
        /// DataGridView; types are compared for equality, so subclasses are rejected.
        /// </summary>
        public static FormSearch DoMenuFind(object sender, FormRoot aForm)
        {
            if (sender.GetType() != typeof(ToolStripMenuItem))
                return null;
            ContextMenuStrip contextMenu = (sender as ToolStripMenuItem).Owner as ContextMenuStrip;
            if (contextMenu == null)
                return null;
            else
            {
                Control control = contextMenu.SourceControl;
                if (control.GetType() != typeof(TreeView) && control.GetType() != typeof(DataGridView))
                {
                    MessageBox.Show("Search is only possible in Grids and Tree Views");
                    return null;
                }
                FormSearch dlg = new FormSearch(control, aForm);
                // The order matters: any other search is closed and this one recorded before the
                // old highlight or selection is cleared and the new pop-up shown.
                takeOverSearch(aForm, dlg);
                doDeselect(control);
                dlg.Show();
                return dlg;
            }
        }

        /// <summary>
        /// Same as the menu overload, for a control the caller already has.
        /// </summary>
        public static FormSearch DoMenuFind(Control sourceControl, FormRoot aForm)
        {
            if (sourceControl.GetType() != typeof(TreeView) && sourceControl.GetType() != typeof(DataGridView))
            {
                MessageBox.Show("Search is only possible in Grids and Tree Views");
                return null;
            }
            FormSearch dlg = new (sourceControl, aForm);
            takeOverSearch(aForm, dlg);
            doDeselect(sourceControl);
            dlg.Show();
            return dlg;
        }

        /// <summary>
        /// Opens the search pop-up in browse-only mode over the tree's current highlights, which it
        /// keeps, unlike DoMenuFind. The tree must already hold at least one highlighted node;
        /// otherwise the user is told and null is returned.
        /// </summary>
        public static FormSearch DoMenuFindBrowse(TreeView tree, FormRoot aForm, string textToShow = "")
        {
            if (HighlightedCount(tree) == 0)
            {
                INFORM("Internal error, no highlighted nodes! (DoMenuFindBrowse)");
                return null;
            }
            FormSearch dlg = new FormSearch(tree, aForm);
            takeOverSearch(aForm, dlg);
            dlg.SetForBrowsingOnly(textToShow);
            dlg.Show();
            return dlg;
        }

        /// <summary>
        /// Creates, but does not show, the agent multi-select dialog. In modal mode its parent is
        /// the form the master enforces with a portfolio, and it has no source control. Otherwise
        /// the parent is aForm, and the source is the context menu's control or the top-level
        /// control of a toolbar button.
        /// </summary>
        public static FormAgentMultiSelect DoMenuSelectAgents(object sender, FormRoot aForm, bool modal = false)
        {
            Control sourceControl;
            FormRoot parent;
            if (modal)
            {
                parent = MasterForm.EnforceFormWithPortfolio(out string error);
                if (parent == null)
                {
                    OutputLog.LOG_NOTIFY("Internal error: " + error, OutputLog.LOG_TYPE.STANDARD);
                    return null;
                }
                sourceControl = null;
            }
            else
            {
                parent = aForm;
                if (sender.GetType() == typeof(ToolStripMenuItem))
                {
                    if ((sender as ToolStripMenuItem).Owner is not ContextMenuStrip contextMenu)
                        return null;
                    sourceControl = contextMenu.SourceControl;
                }
                else if (sender.GetType() == typeof(ToolStripButton))
                {
                    sourceControl = (sender as ToolStripButton).Owner.TopLevelControl;
                }
                else
                    return null;
            }
            FormAgentMultiSelect dlg = new (sourceControl, parent);
            // The dialog is tracked under aForm, not under the parent chosen above.
            takeOverAgentSelect(aForm, dlg);
            if (modal)
            {
                // In modal mode, aForm's controls are disabled when the dialog appears. When it
                // closes they are enabled again and aForm is activated.
                dlg.Shown += aForm.DisableControls;
                dlg.Closed += aForm.EnableControlsAndActivate;
            }
            return dlg;
        }

        /// <summary>
        /// Clears the search highlight or selection in the control that opened the clicked context
        /// menu; other senders are ignored.
        /// </summary>
        public static void DoMenuDeselect(object sender)
        {
            if (sender.GetType() != typeof(ToolStripMenuItem))
                return;
            ContextMenuStrip contextMenu = (sender as ToolStripMenuItem).Owner as ContextMenuStrip;
            if (contextMenu == null)
                return;
            Control sourceControl = contextMenu.SourceControl;
            doDeselect(sourceControl);
        }

        /// <summary>
        /// Returns the entities selected in a grid or checked in a tree. The sender is either a
        /// context-menu item, whose menu's source control is used, or the control itself; anything
        /// else returns null.
        /// </summary>
        public static List<Entity> GetSelectedEntites(object sender)
        {
            Control sourceControl;

            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                if ((sender as ToolStripMenuItem).Owner is not ContextMenuStrip contextMenu)
                    return null;
                sourceControl = contextMenu.SourceControl;
            }
            else
            {
                sourceControl = sender as Control;
                if (sourceControl == null)
                    return null;
            }
            List<Entity> selectedEntities = new();
            // Grids give their selected rows. Trees give every checked node tagged with an Entity,
            // collected recursively. An empty result is returned as null, not as an empty list.
            if (sourceControl.GetType() == typeof(DataGridView))
            {
                foreach (DataGridViewRow row in (sourceControl as DataGridView).SelectedRows)
                    if (row.Tag != null && typeof(Entity).IsAssignableFrom(row.Tag.GetType()))
                        selectedEntities.Add(row.Tag as Entity);
            }
            else if (sourceControl.GetType() == typeof(TreeView))
            {
                selectedEntities = getCheckedEntities((sourceControl as TreeView).Nodes, new List<Entity>());
            }
            if (selectedEntities.Count <= 0)
                return null;
            return selectedEntities;
        }

        /// <summary>
        /// Grid rows and cells are both cleared, because a grid can have selected cells without
        /// selected rows. Trees lose the search highlight but keep their checkbox state.
        /// </summary>
        private static void doDeselect(Control sourceControl)
        {
            if (sourceControl.GetType() == typeof(DataGridView))
            {
                foreach (DataGridViewRow row in (sourceControl as DataGridView).SelectedRows)
                    row.Selected = false;
                foreach (DataGridViewCell cell in (sourceControl as DataGridView).SelectedCells)
                    cell.Selected = false;
            }
            else if (sourceControl.GetType() == typeof(TreeView))
            {
                ClearHighlight(sourceControl as TreeView);
            }
        }

        /// <summary>
        /// Inverts the selection in the control behind the clicked context menu; other senders are
        /// ignored.
        /// </summary>
        public static void DoMenuInvert(object sender)
        {
            if (sender.GetType() != typeof(ToolStripMenuItem))
                return;
            ContextMenuStrip contextMenu = (sender as ToolStripMenuItem).Owner as ContextMenuStrip;
            if (contextMenu == null)
                return;
            Control sourceControl = contextMenu.SourceControl;
            doInvertSelection(sourceControl);
        }

        /// <summary>
        /// In a grid, every row's selection flips. In a tree only checkboxes flip, and nothing
        /// happens when the tree shows no checkboxes.
        /// </summary>
        private static void doInvertSelection(Control sourceControl)
        {
            if (sourceControl.GetType() == typeof(DataGridView))
            {
                foreach (DataGridViewRow row in (sourceControl as DataGridView).Rows)
                    row.Selected = !row.Selected;
            }
            else if (sourceControl.GetType() == typeof(TreeView))
            {
                TreeView tree = sourceControl as TreeView;
                if (!tree.CheckBoxes)
                    return;
                invertChecked(tree.Nodes);
            }
        }
        /// <summary>
        /// Flips only nodes tagged with an Entity, but descends into every node, so entity nodes
        /// under untagged group nodes are reached.
        /// </summary>
        private static void invertChecked(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null && typeof(Entity).IsAssignableFrom(node.Tag.GetType()))
                    node.Checked = !node.Checked;
                if (node.Nodes.Count > 0)
                    invertChecked(node.Nodes);
            }
        }
        /// <summary>
        /// Collects checked entity nodes depth-first into alreadyChecked and returns that same
        /// list, so results come in tree order with each parent before its children.
        /// </summary>
        private static List<Entity> getCheckedEntities(TreeNodeCollection nodes, List<Entity> alreadyChecked)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked && node.Tag != null && typeof(Entity).IsAssignableFrom(node.Tag.GetType()))
                    alreadyChecked.Add(node.Tag as Entity);
                if (node.Nodes.Count > 0)
                    getCheckedEntities(node.Nodes, alreadyChecked);
            }
            return alreadyChecked;
        }

        /// <summary>
        /// Adds a separator, a 'Find ...' item and a deselect item, wired to the given handlers, to
        /// each context menu among the form's components. A menu is skipped if any item text is
        /// longer than four characters and starts with 'Find', so repeated calls add the items only
        /// once.
        /// </summary>
        public static void UpdateContextMenusNew(FormRoot aForm, EventHandler find, EventHandler deselect)
        {

            foreach (var component in aForm.GetComponentCollection())
            {
                if (component.GetType() != typeof(ContextMenuStrip))
                    continue;

                ContextMenuStrip cms = component as ContextMenuStrip;
                bool added = false;
                foreach (ToolStripItem tsi in cms.Items)
                {
                    if (tsi.Text.Length > 4 && tsi.Text[..4].Equals("Find"))
                    {
                        added = true;
                        break;
                    }
                }
                if (!added)
                {
                    cms.Items.Add(new ToolStripSeparator());
                    ToolStripMenuItem miFind = new ToolStripMenuItem("Find ...", null, find);
                    cms.Items.Add(miFind);
                    ToolStripMenuItem miDesel = new ToolStripMenuItem("Deselect all (search results)", null, deselect);
                    cms.Items.Add(miDesel);
                }
            }
        }
        /// <summary>
        /// Runs the same steps as UpdateContextMenusNew.
        /// </summary>
        public static void UpdateContextMenus(FormRoot aForm, EventHandler find, EventHandler deselect)
        {
            foreach (var component in aForm.GetComponentCollection())
            {
                if (component.GetType() != typeof(ContextMenuStrip))
                    continue;

                ContextMenuStrip cms = component as ContextMenuStrip;
                bool added = false;
                foreach (ToolStripItem tsi in cms.Items)
                {
                    if (tsi.Text.Length > 4 && tsi.Text[..4].Equals("Find"))
                    {
                        added = true;
                        break;
                    }
                }
                if (!added)
                {
                    cms.Items.Add(new ToolStripSeparator());
                    ToolStripMenuItem miFind = new ToolStripMenuItem("Find ...", null, find);
                    cms.Items.Add(miFind);
                    ToolStripMenuItem miDesel = new ToolStripMenuItem("Deselect all (search results)", null, deselect);
                    cms.Items.Add(miDesel);
                }
            }
        }

        /// <summary>
        /// Creates a new control of the same runtime type through its parameterless constructor,
        /// then copies public writable instance properties by reflection. Event handlers are not
        /// carried over, since only properties are read and written.
        /// </summary>
        public static Control CloneControl(System.Windows.Forms.Control srcCtl)
        {
            // create an instance of a similar control to the source control
            Control target = System.Activator.CreateInstance(srcCtl.GetType()) as Control;

            // iterate through the properties of the source control
            BindingFlags publicFlags = BindingFlags.Public | BindingFlags.Instance;
            foreach (PropertyInfo pi in srcCtl.GetType().GetProperties(publicFlags))
            {
                // get the browsable attribute for the property
                BrowsableAttribute ba = Attribute.GetCustomAttribute(pi, typeof(BrowsableAttribute), true) as BrowsableAttribute;

                // get the editor browsable attribute for the property
                EditorBrowsableAttribute eba = Attribute.GetCustomAttribute(pi, typeof(EditorBrowsableAttribute), true) as EditorBrowsableAttribute;

                // is it safe to write to this property?
                if (pi.CanWrite)
                {
                    if (pi.Name == "WindowTarget")
                    {
                        // yes, but this property accepts only a certain set of values

                        // is the property not marked as not browsable?
                        if (ba is null || ba.Browsable)
                        {
                            // is the property not editor-advanced?
                            if (eba is null || eba.State != EditorBrowsableState.Advanced)
                            {
                                // get the property value
                                object value = pi.GetValue(srcCtl);

                                // set the cloned property value
                                pi.SetValue(target, value, null);
                            }
                        }
                    }
                    else
                    {
                        // yes
                        pi.SetValue(target, pi.GetValue(srcCtl, null), null);
                    }
                }
            }

            // return the cloned control
            return target;
        }

        /// <summary>
        /// Only the foreground colour carries over to the new separator.
        /// </summary>
        public static ToolStripSeparator CloneMenuSeparator(ToolStripSeparator sourceItem)
        {
            ToolStripSeparator target = new()
            {
                ForeColor = sourceItem.ForeColor
            };
            return target;
        }
        /// <summary>
        /// Copies display properties and Tag into a new item. The source's Click handlers are not
        /// carried over; handler is attached only when the source has a Tag, so untagged items do
        /// nothing when clicked.
        /// </summary>
        public static ToolStripMenuItem CloneMenuItem(ToolStripMenuItem sourceItem, EventHandler handler)
        {
            ToolStripMenuItem target = new()
            {
                Name = sourceItem.Name,
                Tag = sourceItem.Tag,
                Text = sourceItem.Text,
                Font = sourceItem.Font,
                Image = sourceItem.Image,
                ForeColor = sourceItem.ForeColor,
                ImageScaling = sourceItem.ImageScaling,
                DisplayStyle = sourceItem.DisplayStyle
            };
            if (sourceItem.Tag != null)
                target.Click += handler;
            return target;
        }

        /// <summary>
        /// Prepares a toolbar button as an on/off toggle. Without a list of its own it uses the
        /// shared 45 by 24 list, created on first use. A list with no images gets the toggle_off
        /// resource under key 'off' and toggle_on under 'on'. A list that already has images is
        /// used as it is and must hold those keys.
        /// </summary>
        public static void InitializeToggle(ToolStripButton toggle, bool setOn, ImageList imageList = null)
        {
            ImageList lst;
            if (imageList == null)
            {
                if (c_imageListToggle == null)
                {
                    c_imageListToggle = new ImageList();
                    c_imageListToggle.ColorDepth = ColorDepth.Depth8Bit;
                    c_imageListToggle.ImageSize = new Size(45, 24);
                    c_imageListToggle.TransparentColor = Color.Transparent;
                }
                lst = c_imageListToggle;
            }
            else
                lst = imageList;
            if (lst.Images.Count == 0)
            {
                Image soascapeToggleOn = (Image)Properties.Resources.ResourceManager.GetObject("toggle_off");
                lst.Images.Add("off", soascapeToggleOn);
                Image soascapeToggleOff = (Image)Properties.Resources.ResourceManager.GetObject("toggle_on");
                lst.Images.Add("on", soascapeToggleOff);
            }

            // Scaling is turned off so the image is drawn at its own size rather than fitted to
            // the toolbar.
            toggle.ImageScaling = ToolStripItemImageScaling.None;
            SetButtonToggle(toggle, setOn, lst);
        }

        /// <summary>
        /// Flips the toggle state stored in Tag (0 off, 1 on) and shows the matching image. Any Tag
        /// that is not an int counts as off, so the first call turns the toggle on. With no list
        /// given the shared list is used, so InitializeToggle must have run first.
        /// </summary>
        public static void ToggleButton(ToolStripButton button, ImageList imageList = null)
        {
            ImageList lst = imageList == null ? c_imageListToggle : imageList;
            if ((button.Tag == null) || (!(button.Tag.GetType() == typeof(int))))
                button.Tag = 0;
            if ((int)button.Tag == 0)
            {
                button.Image = lst.Images["on"];
                button.Tag = 1;
            }
            else
            {
                button.Image = lst.Images["off"];
                button.Tag = 0;
            }
            button.ImageScaling = ToolStripItemImageScaling.None;
        }

        /// <summary>
        /// Same rule for a plain Button, which switches by ImageKey, so the button's own ImageList
        /// must contain 'on' and 'off' images.
        /// </summary>
        public static void ToggleButton(Button button)
        {
            if ((button.Tag == null) || (!(button.Tag.GetType() == typeof(int))))
                button.Tag = 0;
            if ((int)button.Tag == 0)
            {
                button.ImageKey = "on";
                button.Tag = 1;
            }
            else
            {
                button.ImageKey = "off";
                button.Tag = 0;
            }
        }


        /// <summary>
        /// Marks a button as enabled or not by text colour only. The Enabled property is untouched,
        /// so the button still raises Click. IsButtonEnabled reads the colour back.
        /// </summary>
        public static void SetButtonEnabled(ToolStripButton button, bool enabled)
        {
            if (enabled)
                button.ForeColor = SystemColors.ControlText;
            else
                button.ForeColor = Color.Gray;
        }

        public static void SetButtonEnabled(Button button, bool enabled)
        {
            if (enabled)
                button.ForeColor = SystemColors.ControlText;
            else
                button.ForeColor = Color.Gray;
        }


        /// <summary>
        /// Sets the toggle state directly, with the same Tag values that ToggleButton and
        /// IsButtonToggleOn use.
        /// </summary>
        public static void SetButtonToggle(ToolStripButton button, bool on, ImageList imageList = null)
        {
            ImageList lst = imageList == null ? c_imageListToggle : imageList;
            if (on)
            {
                button.Tag = 1;
                button.Image = lst.Images["on"];
            }
            else
            {
                button.Tag = 0;
                button.Image = lst.Images["off"];
            }
        }

        public static void SetButtonToggle(Button button, bool on)
        {
            if (on)
            {
                button.Tag = 1;
                button.ImageKey = "on";
            }
            else
            {
                button.Tag = 0;
                button.ImageKey = "off";
            }
        }

        /// <summary>
        /// Reads the toggle state. As a side effect, a missing or non-int Tag is replaced by 0, so
        /// the button counts as off from then on.
        /// </summary>
        public static bool IsButtonToggleOn(ToolStripButton button)
        {
            if ((button.Tag == null) || (!(button.Tag.GetType() == typeof(int))))
                button.Tag = 0;
            return (int)button.Tag == 1;
        }
        public static bool IsButtonToggleOn(Button button)
        {
            if ((button.Tag == null) || (!(button.Tag.GetType() == typeof(int))))
                button.Tag = 0;
            return (int)button.Tag == 1;
        }

        /// <summary>
        /// Counts a button as enabled when its text is black or the system control-text colour, the
        /// value SetButtonEnabled writes. The gray written for disabled, or any other colour, reads
        /// as disabled.
        /// </summary>
        public static bool IsButtonEnabled(ToolStripButton button)
        {
            return (button.ForeColor == Color.Black) || (button.ForeColor == SystemColors.ControlText);
        }
        public static bool IsButtonEnabled(Button button)
        {
            return (button.ForeColor == Color.Black) || (button.ForeColor == SystemColors.ControlText);
        }


        /// <summary>
        /// True when the page is its TabControl's selected tab, and false if it is not hosted
        /// directly in a TabControl. It does not check whether the form itself is on screen.
        /// </summary>
        public static bool IsTabPageVisible(TabPage mustSee)
        {
            TabControl parent = mustSee.Parent as TabControl;
            if (parent == null)
                return false;
            return (parent.SelectedTab == mustSee);
        }
        /// <summary>
        /// Brings the page to the front of its TabControl; pages outside a TabControl are left
        /// alone.
        /// </summary>
        public static void TabPageVisible(TabPage mustSee)
        {
            TabControl parent = mustSee.Parent as TabControl;
            if (parent == null)
                return;
            if (parent.SelectedTab != mustSee)
                parent.SelectedTab = mustSee;
        }

        /// <summary>
        /// Information box captioned with the application's default caption unless one is given,
        /// owned by parent or else by the active form.
        /// </summary>
        public static void INFORM(String message, String caption = null, Form parent = null)
        {
            messageBoxInform(message, MessageBoxIcon.Information, caption, parent);
        }
        /// <summary>
        /// Shows a modal information box unless another INFORM_BLOCK box is already open, in which
        /// case the message is dropped. Example: if an event handler calls this while the first box
        /// still waits for OK, the second message never appears.
        /// </summary>
        public static void INFORM_BLOCK(String message, String caption = null, Form parent = null)
        {
            if (c_isBlocked)
                return;
            c_isBlocked = true;
            messageBoxPrompt(message, MessageBoxButtons.OK, MessageBoxIcon.Information, caption, parent);
            c_isBlocked = false;
        }

        public static void INFORM_WARNING(String message, String caption = null, Form parent = null)
        {
            messageBoxInform(message, MessageBoxIcon.Warning, caption, parent);
        }
        /// <summary>
        /// The owner is parent, else Form.ActiveForm, so the box opens in front of that form; with
        /// neither, the box is shown without an owner.
        /// </summary>
        private static void messageBoxInform(String message, MessageBoxIcon icon, String caption = null, Form parent = null)
        {
            String capt = caption == null ? "SoaScape" : caption;
            Form form = parent ?? Form.ActiveForm;
            if (form == null)
                MessageBox.Show(message, capt, MessageBoxButtons.OK, icon);
            else
            {
                MessageBox.Show(form, message, capt, MessageBoxButtons.OK, icon);
            }
        }

        /// <summary>
        /// Question-icon prompt returning the button the user chose, with the same caption and
        /// owner rules as INFORM.
        /// </summary>
        public static DialogResult PROMPT(String message, MessageBoxButtons buttons, String caption = null, Form parent = null)
        {
            return messageBoxPrompt(message, buttons, MessageBoxIcon.Question, caption, parent);
        }

        public static DialogResult PROMPT_WARNING(String message, MessageBoxButtons buttons, String caption = null, Form parent = null)
        {
            return messageBoxPrompt(message, buttons, MessageBoxIcon.Warning, caption, parent);
        }
        private static DialogResult messageBoxPrompt(String message, MessageBoxButtons buttons, MessageBoxIcon icon, String caption = null, Form parent = null)
        {
            String capt = caption == null ? "SoaScape" : caption;
            Form form = parent ?? Form.ActiveForm;
            if (form == null)
                return MessageBox.Show(message, capt, buttons, icon);

            return MessageBox.Show(form, message, capt, buttons, icon);
        }

        /// <summary>
        /// Highlights the nodes whose Tag is one of the entities. One pass over the whole tree maps
        /// each found entity to its node and expands the node's parent. A second pass highlights in
        /// the order of the entities list, so the first listed entity found in the tree is scrolled
        /// into view. Entities not in the tree are skipped, and earlier highlights are kept with
        /// the new ones appended.
        /// </summary>
        public static void HightlightEntities(List<Entity> entities, TreeView tree, bool ensureVisible = false, bool clearList = true, bool keepOrder = false)
        {
            // Any Tag that is not the highlight list is replaced, since the highlight helpers keep
            // their state there.
            if ((tree.Tag == null) || (!(tree.Tag.GetType() == typeof(List<TreeNode>))))
                tree.Tag = new List<TreeNode>();
            Dictionary<Entity, TreeNode> toHighlight = new();
            foreach (TreeNode root in tree.Nodes)
            {
                traverseChildNodes4Entities(root, entities, toHighlight);
            }
            bool firstDone = false;
            foreach (Entity e in entities)
            {
                if (toHighlight.TryGetValue(e, out _))
                {
                    HightlightNode(toHighlight[e], !firstDone);
                    firstDone = true;
                }
            }
        }

        /// <summary>
        /// Matches by reference, because node.Tag is typed as object. When an entity occurs in
        /// several nodes, the node visited last wins. Children are searched even below a matching
        /// node.
        /// </summary>
        private static void traverseChildNodes4Entities(TreeNode node, List<Entity> entities, Dictionary<Entity, TreeNode> toHighlight)
        {
            foreach (Entity e in entities)
                if (e == node.Tag)
                {
                    toHighlight[e] = node;
                    if (node.Parent == null)
                        break;
                    node.Parent.Expand();
                    break;
                }
            foreach (TreeNode child in node.Nodes)
                traverseChildNodes4Entities(child, entities, toHighlight);
        }

        /// <summary>
        /// Text variant: a node matches when its text contains a search text, ignoring case, and
        /// the map is keyed by that text.
        /// </summary>
        private static void traverseChildNodes4Texts(TreeNode node, List<String> texts, Dictionary<String, TreeNode> toHighlight)
        {
            foreach (String text in texts)
                if (node.Text.Contains(text, StringComparison.OrdinalIgnoreCase))
                {
                    toHighlight[text] = node;
                    if (node.Parent == null)
                        break;
                    node.Parent.Expand();
                    break;
                }
            foreach (TreeNode child in node.Nodes)
                traverseChildNodes4Texts(child, texts, toHighlight);
        }

        /// <summary>
        /// Colours the node and appends it to the tree's highlight list. The node is scrolled into
        /// view when asked, or when it is the first highlight. A null node is ignored.
        /// </summary>
        public static void HightlightNode(TreeNode aNode, bool ensureVisible = false)
        {
            if (aNode == null)
                return;
            TreeView tree = aNode.TreeView;
            if ((tree.Tag == null) || (!(tree.Tag.GetType() == typeof(List<TreeNode>))))
                tree.Tag = new List<TreeNode>();
            visualizeHighlight(aNode, true);
            (tree.Tag as List<TreeNode>).Add(aNode);
            if (ensureVisible || ((tree.Tag as List<TreeNode>).Count == 1))
                aNode.EnsureVisible();
        }

        /// <summary>
        /// Removes one node's highlight colours and its entry in the list. If the Tag did not hold
        /// a list there is nothing recorded, so only an empty list is installed.
        /// </summary>
        public static void ClearHighlight(TreeNode aNode)
        {
            TreeView tree = aNode.TreeView;
            if ((tree.Tag == null) || (!(tree.Tag.GetType() == typeof(List<TreeNode>))))
                tree.Tag = new List<TreeNode>();
            else
            {
                visualizeHighlight(aNode, false);
                (tree.Tag as List<TreeNode>).Remove(aNode);
            }
        }

        /// <summary>
        /// Restores the colours of every recorded node, then starts a new empty list.
        /// </summary>
        public static void ClearHighlight(TreeView tree)
        {
            if ((tree.Tag == null) || (!(tree.Tag.GetType() == typeof(List<TreeNode>))))
                tree.Tag = new List<TreeNode>();
            else
            {
                foreach (TreeNode node in tree.Tag as List<TreeNode>)
                    visualizeHighlight(node, false);
                tree.Tag = new List<TreeNode>();
            }
        }

        /// <summary>
        /// Reapplies highlights after the tree's nodes were rebuilt. The recorded nodes are mapped
        /// to their entities, and the new nodes carrying the same entity objects are highlighted.
        /// Nodes not tagged with an Entity are dropped. Example: three recorded nodes, one tagged
        /// with a string, give two entities to look for.
        /// </summary>
        public static void RecoverHighlighted(TreeView tree)
        {
            if ((tree.Tag == null) || (!(tree.Tag.GetType() == typeof(List<TreeNode>))))
                tree.Tag = new List<TreeNode>();
            else
            {
                // Copied because tree.Tag is replaced by a fresh list before HightlightEntities
                // fills it.
                List<TreeNode> lastTagged = (tree.Tag as List<TreeNode>).ToList();
                if (lastTagged.Count == 0)
                    return;
                tree.Tag = new List<TreeNode>();
                List<Entity> entities = lastTagged.ConvertAll(n => n.Tag as Entity);
                entities.RemoveAll(e=>  e == null);
                FsB.HightlightEntities(entities, tree, false);
                if ((tree.Tag as List<TreeNode>).Count > 0)
                    (tree.Tag as List<TreeNode>)[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Replaces the highlights with the given entities and opens a browse-only search over them
        /// under caption. Null entries are removed from the caller's own list. An empty list leaves
        /// just an empty highlight list and opens nothing; the colours of earlier nodes are not
        /// reset.
        /// </summary>
        public static void RecoverHighlighted(TreeView tree, List<Entity> toHighLight, String caption)
        {
            tree.Tag = new List<TreeNode>();
            if (toHighLight.Count == 0)
                return;
            toHighLight.RemoveAll(e => e == null);
            FsB.HightlightEntities(toHighLight, tree, false);
            FormRoot dlg = tree.FindForm() as FormRoot;
            // Runs after highlighting because DoMenuFindBrowse refuses a tree without highlights.
            // When none of the entities is in the tree, the user gets its internal-error message.
            DoMenuFindBrowse(tree, dlg, caption);
            if ((tree.Tag as List<TreeNode>).Count > 0)
                (tree.Tag as List<TreeNode>)[0].EnsureVisible();
        }

        /// <summary>
        /// Highlighted nodes get dark red text on the active caption gradient colour.
        /// Unhighlighting sets black on transparent rather than restoring the node's earlier
        /// colours.
        /// </summary>
        private static void visualizeHighlight(TreeNode aNode, bool highlighted)
        {
            aNode.ForeColor = (highlighted ? Color.DarkRed : Color.Black);
            aNode.BackColor = (highlighted ? SystemColors.GradientActiveCaption : Color.Transparent);
        }

        /// <summary>
        /// Number of recorded highlights. Like the other helpers, it installs an empty list when
        /// the Tag holds something else.
        /// </summary>
        public static int HighlightedCount(TreeView tree)
        {
            if ((tree.Tag == null) || (!(tree.Tag.GetType() == typeof(List<TreeNode>))))
            {
                tree.Tag = new List<TreeNode>();
                return 0;
            }
            return (tree.Tag as List<TreeNode>).Count();
        }

        /// <summary>
        /// Scrolls to, selects and focuses the highlight at idx, and sets its highlight colours
        /// again. An idx past the end of the list, or a tree without a list, is ignored.
        /// </summary>
        public static void SelectHighlighted(TreeView tree, int idx)
        {
            List<TreeNode> highlighted = tree.Tag as List<TreeNode>;
            if (highlighted == null || highlighted.Count <= idx)
                return;
            highlighted[idx].EnsureVisible();
            tree.SelectedNode = highlighted[idx];
            visualizeHighlight(highlighted[idx], true);
            tree.Focus();
        }

        /// <summary>
        /// On a right-button event, selects the node under the pointer, so context-menu handlers
        /// that read SelectedNode, such as GetNodeOnMenuClick, act on the clicked node. Returns
        /// null for other buttons, for senders that are not trees, and for a click on empty space.
        /// </summary>
        public static TreeNode SelectNodeOnRightBtnUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return null;
            TreeView tree = sender as TreeView;
            if (tree == null)
                return null;
            Point treeClick = new(e.X, e.Y);
            TreeNode nodeAtClick = tree.GetNodeAt(treeClick);
            if (nodeAtClick == null)
                return null;
            // Figure out which node we clicked on and select it.
            tree.SelectedNode = nodeAtClick;
            return nodeAtClick;
        }

        /// <summary>
        /// Returns the selected node of the tree that opened the clicked context menu. With
        /// tagRequired, the node must have a Tag, and when requiredTagType is given the Tag must be
        /// exactly that type; a subclass does not match. Without tagRequired, the selected node is
        /// returned even when it is null.
        /// </summary>
        public static TreeNode GetNodeOnMenuClick(object sender, EventArgs e, bool tagRequired, Type requiredTagType = null)
        {
            if (sender.GetType() != typeof(ToolStripMenuItem))
                return null;
            if ((sender as ToolStripMenuItem).Owner is not ContextMenuStrip contextMenu)
                return null;
            TreeView tree = contextMenu.SourceControl as TreeView;
            if (tree == null)
                return null;
            TreeNode node = tree.SelectedNode;
            if (!tagRequired)
                return node;
            if (node == null || node.Tag == null)
                return null;
            if (requiredTagType != null && node.Tag.GetType() != requiredTagType)
                return null;
            return node;
        }

        /// <summary>
        /// Searches only the root nodes and returns the first whose text contains textToFind,
        /// ignoring case, or null; nothing is selected.
        /// </summary>
        public static TreeNode SelectNodeForText(TreeView tree, String textToFind, bool top = false, bool expand = false)
        {
            foreach (TreeNode node in tree.Nodes)
                if (node.Text.Contains(textToFind, StringComparison.OrdinalIgnoreCase))
                    return node;
            return null;
        }

        /// <summary>
        /// Selects the node for entity, or failing that for its parent or origin, as
        /// GetSoaEntityNode resolves it. Org and business-unit nodes, and nodes not tagged with an
        /// Entity, open one level when expanded; other nodes open their whole subtree. With top,
        /// the node is scrolled to the top of the view; otherwise it is only scrolled into view.
        /// </summary>
        public static TreeNode SelectNodeForEntity(TreeView tree, Entity entity, bool top = false, bool expand = false)
        {
            TreeNode node = GetSoaEntityNode(tree, entity);
            if (node == null)
                return null;
            tree.SelectedNode = node;
            if (expand)
            {
                Entity e = node.Tag as Entity;
                if (e == null || e.GetType() == typeof(OrgEntity) || e.GetType() == typeof(BusinessUnitEntity))
                    node.Expand();
                else
                    node.ExpandAll();
            }
            if (top)
                tree.TopNode = node;
            else
                node.EnsureVisible();
            return node;
        }

        /// <summary>
        /// Depth-first search for the first node whose Tag's type is exactly entityClass. Every
        /// node visited before a match must carry a Tag, since its type is read without a null
        /// check.
        /// </summary>
        public static TreeNode GetSoaEntityClass(TreeView tree, Type entityClass)
        {
            TreeNode node = null;
            foreach (var root in tree.Nodes)
            {
                node = getSoaEntityClass2(root as TreeNode, entityClass);
                if (node != null)
                    return node;
            }
            return null;
        }

        private static TreeNode getSoaEntityClass2(TreeNode current, Type entityClass)
        {
            if (current.Tag.GetType() == entityClass)
                return current;
            TreeNode node = null;
            foreach (var child in current.Nodes)
            {
                node = getSoaEntityClass2(child as TreeNode, entityClass);
                if (node != null)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Finds the node for an entity, falling back to its parent's node and then its origin's
        /// node. Example: an entity without a node of its own, whose parent is shown, yields the
        /// parent's node. Returns null when none of the three is found.
        /// </summary>
        public static TreeNode GetSoaEntityNode(TreeView tree, Entity entity)
        {
            TreeNode node = getSoaEntityNode(tree, entity);
            if (node != null)
                return node;
            if (entity.Parent != null)
            { 
            node = getSoaEntityNode(tree, entity.Parent);
            if (node != null)
                return node;
            }
            if (entity.Origin != null)
                node = getSoaEntityNode(tree, entity.Origin);
            return node;
        }

        /// <summary>
        /// Depth-first over each root in order; the first match wins.
        /// </summary>
        private static TreeNode getSoaEntityNode(TreeView tree, Entity entity)
        {
            TreeNode node = null;
            foreach (var root in tree.Nodes)
            {
                node = getSoaEntityNode2(root as TreeNode, entity);
                if (node != null)
                    return node;
            }
            return null;
        }

        private static TreeNode getSoaEntityNode2(TreeNode root, Entity entity)
        {
            if (root.Tag as Entity == entity)
                return root;
            TreeNode node = null;
            foreach (var child in root.Nodes)
            {
                node = getSoaEntityNode2(child as TreeNode, entity);
                if (node != null)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Adds a node showing textToShow, named after the entity and tagged with it, using image
        /// keys. The selected image falls back to the normal image.
        /// </summary>
        public static TreeNode TreeNodeSoaAsset(TreeNodeCollection parentNodes, Entity anEntity, String textToShow, String imageKey, String selectedImgKey = null)
        {
            TreeNode pn = new (textToShow)
            {
                Name = anEntity.Name,
                ImageKey = imageKey,
                SelectedImageKey = selectedImgKey == null ? imageKey : selectedImgKey,
                Tag = anEntity
            };
            _ = parentNodes.Add(pn);
            return pn;
        }

        /// <summary>
        /// Index-based variant that takes both images from the entity's own image indices.
        /// </summary>
        public static TreeNode TreeNodeSoaAsset(TreeNodeCollection parentNodes, Entity anEntity, String textToShow)
        {
            TreeNode pn = new (textToShow)
            {
                Name = anEntity.Name,
                ImageIndex = anEntity.ImageIndex,
                SelectedImageIndex = anEntity.SelectedImageIndex,
                Tag = anEntity
            };
            _ = parentNodes.Add(pn);
            return pn;
        }

        /// <summary>
        /// Adds a root node captioned with the entity's plain name. Blank image keys fall back to
        /// the entity's display keys.
        /// </summary>
        public static TreeNode TreeNodeSoaAssetRoot(TreeView tree, Entity anEntity, bool showDom, bool addOwner = false, String imgKey = "", String selImgKey = "")
        { 
            String txtShow = anEntity.Name;
            return treeNodeSoaAssetC(tree.Nodes, anEntity, txtShow, showDom, imgKey, selImgKey);
        }

        /// <summary>
        /// Root node captioned with the plain name, using image indices and an optional font.
        /// </summary>
        public static TreeNode TreeNodeSoaAssetTop(TreeView tree, Entity anEntity, bool showDom = false, bool addOwner = false, Font font = null)
        {
            String txtShow = anEntity.Name;
            return treeNodeSoaAssetCommon(tree.Nodes, anEntity, txtShow, font);
        }

        /// <summary>
        /// Child node captioned by NameInContext relative to the parent node's entity. The context
        /// is null when the parent's Tag is not a SoaEntity.
        /// </summary>
        public static TreeNode TreeNodeSoaAsset2(TreeNode parentNode, Entity anEntity, bool showDom, bool addOwner = false, String imgKey = "", String selImgKey = "")
        {
            SoaEntity containerEntity = parentNode.Tag as SoaEntity;
            String txtShow = anEntity.NameInContext(containerEntity, showDom, addOwner);
            return treeNodeSoaAssetC(parentNode.Nodes, anEntity, txtShow, showDom, imgKey, selImgKey);
        }

        public static TreeNode TreeNodeSoaAssetAlt(TreeNode parentNode, Entity anEntity, String textToShow, Font font = null)
        {
            return treeNodeSoaAssetCommon(parentNode.Nodes, anEntity, textToShow, font);
        }

        /// <summary>
        /// Without a SoaEntity on the parent node, the entity's VerboseName is shown instead of the
        /// name in context.
        /// </summary>
        public static TreeNode TreeNodeSoaAssetAlt(TreeNode parentNode, Entity anEntity, bool showDom = false, bool addOwner = false, Font font = null)
        {
            SoaEntity containerEntity = parentNode.Tag as SoaEntity;
            String txtShow = (containerEntity == null) ? anEntity.VerboseName : anEntity.NameInContext(containerEntity, showDom, addOwner);
            return treeNodeSoaAssetCommon(parentNode.Nodes, anEntity, txtShow, font);
        }

        public static TreeNode TreeNodeSoaAssetAlt(TreeNodeCollection peerNodes, Entity anEntity, String textToShow, bool showDom = false, Font font = null)
        {
            return treeNodeSoaAssetCommon(peerNodes, anEntity, textToShow, font);
        }

        public static TreeNode TreeNodeSoaAssetAlt(TreeNodeCollection peerNodes, Entity anEntity, String textToShow, bool showDom, String imgKey, String selImgKey)
        {
            return treeNodeSoaAssetC(peerNodes, anEntity, textToShow, showDom, imgKey, selImgKey);
        }

        /// <summary>
        /// Shared key-based builder. Blank or null keys fall back to the entity's display image
        /// keys, so callers pass empty strings to get the defaults.
        /// </summary>
        private static TreeNode treeNodeSoaAssetC(TreeNodeCollection parentNodes, Entity anEntity, String textToShow, bool showDom, String imgKey, String selImgKey)
        {
            TreeNode pn = new TreeNode(textToShow);
            pn.Name = anEntity.Name;
            pn.ImageKey = String.IsNullOrWhiteSpace(imgKey) ? anEntity.DisplayImageKey() : imgKey;
            pn.SelectedImageKey = String.IsNullOrWhiteSpace(selImgKey) ? anEntity.DisplaySelectedImageKey() : selImgKey;
            pn.Tag = anEntity;
            _ = parentNodes.Add(pn);
            return pn;
        }

        /// <summary>
        /// Shared index-based builder. The font is only set when one is given; otherwise the tree's
        /// font applies.
        /// </summary>
        private static TreeNode treeNodeSoaAssetCommon(TreeNodeCollection parentNodes, Entity anEntity, String textToShow, Font font = null)
        {
            TreeNode pn = new TreeNode();
            if (font != null)
                pn.NodeFont = font;
            pn.Text = textToShow;
            pn.Name = anEntity.Name;
            pn.ImageIndex = anEntity.ImageIndex;
            pn.SelectedImageIndex = anEntity.SelectedImageIndex;
            pn.Tag = anEntity;
            _ = parentNodes.Add(pn);
            return pn;
        }

        /// <summary>
        /// Adds one node per registry endpoint, limited to dom when one is given. Each node shows
        /// 'intermediary: given name &lt;= service &lt;= application'. Its Name is then overwritten
        /// with that text, so key lookups on these nodes use the display text.
        /// </summary>
        public static void ShowEndpointsRegInTree(TreeNode root, List<EndpointRegistry> endpoints, bool showWhitelists, ServiceDomainEntity dom = null, bool expand = true)
        {
            if (endpoints == null)
                return;
            bool present = false;
            foreach (EndpointRegistry ep in endpoints)
            {
                if (dom == null || dom == ep.ServiceDomain)
                {
                    String imgkey;
                    // Disabled endpoints are checked first. Attached ones use a separate image for
                    // external applications, and all other endpoints get the plain endpoint image.
                    if (!ep.IsEnabled)
                        imgkey = "disabled";
                    else if (ep.IsAttached)
                        imgkey = (ep.Parent.Application.IsExternal ? "EndpointEntityExt" : "EndpointEntity");
                    else
                        imgkey = "EndpointEntity";
                    present = true;
                    String txtShow = ep.Intermediary.Name + ": " + ep.IntermediaryGivenName + " <= " + ep.ServiceName + " <= " + ep.ApplicationName;
                    TreeNode epNode = TreeNodeSoaAsset(root.Nodes, ep, txtShow, imgkey);
                    epNode.Name = txtShow;
                    // A policy child is added only when whitelists are requested and the
                    // endpoint's Tag is exactly an EndpointPolicy.
                    if (showWhitelists && ep.Tag.GetType() == typeof(EndpointPolicy))
                        AddPolicyNode(ep, epNode);
                }
            }
            // With a domain filter and no matching endpoint, the root's caption is replaced by a
            // notice.
            if (!present && dom != null)
                root.Text = "No endpoints in the domain " + dom.Name;
            if (expand)
                root.ExpandAll();
        }

        /// <summary>
        /// Inserts the policy node as the endpoint node's first child, captioned with the rule text
        /// and tagged with the endpoint's EndpointPolicy.
        /// </summary>
        public static TreeNode AddPolicyNode(EndpointEntity ep, TreeNode epNode)
        {
            TreeNode wlNode = new ("Policy (" + ep.PolicyRuleText() + ")");
            wlNode.ImageKey = "wl";
            wlNode.SelectedImageKey = "wl";
            wlNode.Tag = (ep as SoaEntity).Tag as EndpointPolicy;
            epNode.Nodes.Insert(0, wlNode);
            return wlNode;
        }

        /// <summary>
        /// Lists the applications consuming srv under parentNode. With showComposites, applications
        /// in a non-redundant composite are shown once, through their composite. Example: A and B
        /// in composite C plus standalone D give nodes C and D, in the order first seen.
        /// </summary>
        public static void ShowOutlineConsumersBranch(ServiceEntity srv, TreeNode parentNode, bool showComposites)
        {
            if (showComposites)
            {
                List<CompositeApplEntity> cmps = new();
                foreach (ApplEntity appl in srv.ConsumedByApplications)
                {
                    if (appl.Composite == null || appl.Composite.IsRedundant)
                        _ = TreeNodeSoaAssetAlt(parentNode, appl, false);
                    else
                    {
                        if (!cmps.Contains(appl.Composite))
                            _ = TreeNodeSoaAssetAlt(parentNode, appl.Composite, false);
                        // The composite is recorded on every visit; repeats only lengthen the
                        // list, because Contains is checked before a node is added.
                        cmps.Add(appl.Composite);
                    }
                }
            }
            else
                foreach (ApplEntity appl in srv.ConsumedByApplications)
                    _ = TreeNodeSoaAssetAlt(parentNode, appl, false);
        }

        /// <summary>
        /// Checks only the direct children, using Equals on each node's Tag, so every child must
        /// have a Tag.
        /// </summary>
        private static bool treeNodePresent(TreeNodeCollection nodes, SoaEntity entity)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag.Equals(entity))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same outline as ShowOutlineConsumersBranch, but with fixed image keys and captions in
        /// the parent's context. External applications get 'link', internal ones 'link_rt', and
        /// composites 'cmp'.
        /// </summary>
        public static void ShowOutlineConsumers(ServiceEntity srv, TreeNode parentNode, bool intern, bool showComposites)
        {
            String nodeImg;
            if (showComposites)
            {
                List<CompositeApplEntity> cmps = new();
                foreach (ApplEntity appl in srv.ConsumedByApplications)
                {
                    if (appl.Composite == null || appl.Composite.IsRedundant)
                    {
                        nodeImg = appl.IsExternal ? "link" : "link_rt";
                        _ = TreeNodeSoaAsset2(parentNode, appl, false, false, nodeImg, nodeImg);
                    }
                    else
                    {
                        if (!cmps.Contains(appl.Composite))
                            _ = TreeNodeSoaAsset2(parentNode, appl.Composite, false, false, "cmp", "cmp");
                        cmps.Add(appl.Composite);
                    }
                }
            }
            else
                foreach (ApplEntity appl in srv.ConsumedByApplications)
                {
                    nodeImg = appl.IsExternal ? "link" : "link_rt";
                    _ = TreeNodeSoaAsset2(parentNode, appl, false, false, nodeImg, nodeImg);
                }
        }

        /// <summary>
        /// Adds one node per consuming link, skipping links already among the entity node's direct
        /// children, so repeated calls do not duplicate them.
        /// </summary>
        public static void ShowConsumers(SoaEntity entity, TreeNode entityNode, bool intern, bool showDom = false, bool addOwner = false, String imgKey = "", String selImgKey = "")
        {
            foreach (LinkEntity link in entity.ConsumedBy)
            {
                if (!treeNodePresent(entityNode.Nodes, link))
                    _ = TreeNodeSoaAsset2(entityNode, link, showDom, addOwner, imgKey, selImgKey);
            }
        }

        /// <summary>
        /// Same as ShowConsumers, using the entity's default image keys.
        /// </summary>
        public static void ShowConsumersAlt(SoaEntity entity, TreeNode entityNode, bool intern, bool showDom = false, bool addOwner = false)
        {
            foreach (LinkEntity link in entity.ConsumedBy)
            {
                if (!treeNodePresent(entityNode.Nodes, link))
                    _ = TreeNodeSoaAsset2(entityNode, link, showDom, addOwner);
            }
        }

        /// <summary>
        /// Fills parentNode with the consumers recorded in the endpoint's policy, section by
        /// section: registered links, deleted uses, unregistered applications, hosts known only by
        /// IP, and uses known only by a key. Infrastructure applications are left out. The
        /// endpoint's Tag must be an EndpointPolicy.
        /// </summary>
        public static void ShowConsumersFromPolicies(TreeView tree, TreeNode parentNode, EndpointEntity ep, List<String> addressesToIgnore, bool showDom, bool linkAsApp = false, bool showAddress = false)
        {
            EndpointPolicy policy = (ep as SoaEntity).Tag as EndpointPolicy;
            foreach (LinkEntity link in policy.RegisteredUse)
            {
                ApplEntity appl = link.Consumer;
                if (!appl.Infrastructure)
                {
                    String imgKey = (appl.IsExternal) ? "appl_external" : "appl";
                    // With linkAsApp, the consuming application is shown once however many links
                    // it has; otherwise each link gets its own node.
                    if (linkAsApp)
                    {
                        if (!treeNodePresent(parentNode.Nodes, appl))
                            _ = TreeNodeSoaAsset2(parentNode, appl, showDom, true, imgKey, imgKey);
                    }
                    else
                    {
                        if (!treeNodePresent(parentNode.Nodes, link))
                            _ = TreeNodeSoaAsset2(parentNode, link, showDom, true, imgKey, imgKey);
                    }
                }
            }
            foreach (LinkEntity link in policy.DeletedUse)
            {
                ApplEntity appl = link.Consumer;
                if (!appl.Infrastructure)
                    _ = TreeNodeSoaAsset(parentNode.Nodes, appl, appl.NameInContext(parentNode.Tag as SoaEntity), "deleted_app");
            }
            foreach (UnregisteredApp ua in policy.UnregisteredUse)
            {
                ApplEntity appl = ua.Application;
                // Unregistered consumers are shown unless the application ignores consuming this
                // endpoint.
                if (!appl.Infrastructure && !appl.CheckIsIgnoringConsume(ep))
                    _ = TreeNodeSoaAsset(parentNode.Nodes, appl, appl.NameInContext(parentNode.Tag as SoaEntity), "appl_frame");
            }
            foreach (HostEntity host in policy.UndefinedUseIp)
            {
                bool isSpecial = false;
                foreach (AddressEntity addr in host.IpAddresses)
                {
                    // A host is special when any of its IP addresses appears in addressesToIgnore,
                    // compared exactly.
                    if (addressesToIgnore.Contains(addr.Address, StringComparer.InvariantCulture))
                    {
                        isSpecial = true;
                        break;
                    }
                }
                // Equivalent to ShowSpecialConsumers || !isSpecial, so special hosts appear only
                // while ShowSpecialConsumers is set. A non-infrastructure host with exactly one
                // address is shown as that address. Other hosts, including those with no address
                // or several, are shown as the host with a gateway or host image.
                if (!(!ShowSpecialConsumers & isSpecial))
                    if (host.IsInfrastructureHost || host.Addresses == null || host.Addresses.Count == 0 || host.Addresses.Count > 1)
                        _ = TreeNodeSoaAsset(parentNode.Nodes, host, "(IP address) " + host.VerboseNameInDomain, host.IsInfrastructureHost ? "gateway" : "host");
                    else
                        _ = TreeNodeSoaAsset(parentNode.Nodes, host.Addresses[0], "(IP address) " + host.Addresses[0].Address, "ip");
            }
            // Uses known only by a key are shown with the entity's ToString text and its display
            // image.
            foreach (Entity entity in policy.UndefinedUseKey)
                _ = TreeNodeSoaAsset(parentNode.Nodes, entity, entity.ToString(), entity.DisplayImageKey());
        }

        /// <summary>
        /// Branch variant of ShowConsumers, using the VerboseName fallback of TreeNodeSoaAssetAlt.
        /// </summary>
        public static void ShowConsumersBranch(SoaEntity entity, TreeNode entityNode, bool showDom = false, bool addOwner = false)
        {
            foreach (LinkEntity link in entity.ConsumedBy)
            {
                if (!treeNodePresent(entityNode.Nodes, link))
                    _ = TreeNodeSoaAssetAlt(entityNode, link, showDom, addOwner);
            }
        }

        /// <summary>
        /// Branch variant of ShowConsumersFromPolicies. Infrastructure applications are not
        /// filtered, captions fall back to VerboseName, and uses known only by a key are not
        /// listed.
        /// </summary>
        public static void ShowConsumersBranchFromPolicies(TreeView tree, TreeNode parentNode, EndpointEntity ep, List<String> addressesToIgnore, bool showDom, bool linkAsApp = false, bool showAddress = false)
        {
            EndpointPolicy policy = (ep as SoaEntity).Tag as EndpointPolicy;
            foreach (LinkEntity link in policy.RegisteredUse)
            {
                ApplEntity appl = link.Consumer;
                if (linkAsApp)
                {
                    if (!treeNodePresent(parentNode.Nodes, appl))
                        _ = TreeNodeSoaAssetAlt(parentNode, appl, showDom, true);
                }
                else
                {
                    if (!treeNodePresent(parentNode.Nodes, link))
                        _ = TreeNodeSoaAssetAlt(parentNode, link, showDom, true);
                }
            }
            foreach (LinkEntity link in policy.DeletedUse)
            {
                ApplEntity appl = link.Consumer;
                _ = TreeNodeSoaAsset(parentNode.Nodes, appl, appl.NameInContext(parentNode.Tag as SoaEntity), "deleted_app");
            }
            foreach (UnregisteredApp ua in policy.UnregisteredUse)
            {
                ApplEntity appl = ua.Application;
                if (!appl.CheckIsIgnoringConsume(ep))
                    _ = TreeNodeSoaAsset(parentNode.Nodes, appl, appl.NameInContext(parentNode.Tag as SoaEntity), "appl_frame");
            }
            foreach (HostEntity host in policy.UndefinedUseIp)
            {
                bool isSpecial = false;
                foreach (AddressEntity addr in host.IpAddresses)
                {
                    if (addressesToIgnore.Contains(addr.Address, StringComparer.InvariantCulture))
                    {
                        isSpecial = true;
                        break;
                    }
                }
                // A host is shown as its first address when showAddress is set, or when it is
                // special and has addresses; otherwise it is shown as the host itself.
                if (!(!ShowSpecialConsumers & isSpecial))
                    if ((showAddress || isSpecial) && host.Addresses != null && host.Addresses.Count > 0)
                        _ = TreeNodeSoaAsset(parentNode.Nodes, host.Addresses[0], host.Addresses[0].Address, "ip");
                    else
                        _ = TreeNodeSoaAsset(parentNode.Nodes, host, host.VerboseNameInDomain, host.IsInfrastructureHost ? "gateway" : "host");
            }

        }

        /// <summary>
        /// Each key is inserted at index 0, so the keys end up first under the application node in
        /// reverse order: K1, K2, K3 become K3, K2, K1.
        /// </summary>
        public static void InsertPolicyKeyNodes(ApplEntity appl, TreeNode applNode)
        {
            foreach (PolicyKey k in appl.PolicyKeys)
            {
                TreeNode kNode = new (k.Identification);
                kNode.ImageKey = k.DisplayImageKey();
                kNode.SelectedImageKey = k.DisplaySelectedImageKey();
                kNode.Tag = k;
                applNode.Nodes.Insert(0, kNode);
            }
        }

        /// <summary>
        /// The registered master form, or null before SetMasterForm and once the form is disposed.
        /// </summary>
        public static FormMaster MasterForm
        {
            get
            {
                if (c_masterForm != null && !c_masterForm.IsDisposed)
                    return c_masterForm;
                return null;
            }
        }

        /// <summary>
        /// Registers the master form, resets the top-level form lists and then loads saved layouts
        /// through it. The field must be set before getLayoutsFromSettings runs, since that reads
        /// MasterForm. A failed type check only warns, and registration continues.
        /// </summary>
        public static void SetMasterForm(FormMaster aForm, bool startedWithCtrlKey = false)
        {
            // IsSubclassOf is false for FormMaster itself, so only derived types pass without the
            // warning.
            if (!aForm.GetType().IsSubclassOf(typeof(FormMaster)))
            {
                INFORM_WARNING("Internal error in SetMasterForm '" + aForm.GetType().ToString() + "'. Terminate the program!");
            }
            c_masterForm = aForm;
            c_topLevelForms.Clear();
            c_reqDomains = [];
            c_reqRegistry = [];
            c_reqRegistryLoaded = [];

            c_topLevelForms.Add(c_masterForm.GetType());
            getLayoutsFromSettings(startedWithCtrlKey);
        }

        /// <summary>
        /// Adds a form type to the top-level list and to each requirement list it is flagged for;
        /// EnforceForm reads the registry lists. Call it after SetMasterForm, which clears these
        /// lists.
        /// </summary>
        public static void RegisterTopLevelForm(Type formType, bool usesServiceDomains, bool requiresRegistry, bool requiresRegistryLoaded = false)
        {

            if (!formType.IsSubclassOf(typeof(FormRoot)))
            {
                INFORM_WARNING("Internal error in RegisterTopLevelForm '" + formType.ToString() + "'. Terminate the program!");
            }
            c_topLevelForms.Add(formType);
            if (usesServiceDomains)
                c_reqDomains.Add(formType);
            if (requiresRegistry)
                c_reqRegistry.Add(formType);
            if (requiresRegistryLoaded)
                c_reqRegistryLoaded.Add(formType);
        }

        public static Icon GetIcon()
        {
            if (c_masterForm != null && !c_masterForm.IsDisposed)
                return c_masterForm.Icon;
            return null;
        }

        /// <summary>
        /// Shows and activates the master form and returns it, or returns null when there is none.
        /// </summary>
        public static Form ActivateMasterForm()
        {
            if (c_masterForm == null || c_masterForm.IsDisposed)
                return null;
            c_masterForm.Show();
            c_masterForm.Activate();

            return c_masterForm;
        }

        /// <summary>
        /// Opens or brings forward the single instance of a form type. It first checks, in order,
        /// that a database is loaded, that the registry is connected and that the registry is
        /// processed; the last two checks apply only to types registered as needing them. The first
        /// failed check sets error and returns null, and error stays empty on success.
        /// </summary>
        public static FormRoot EnforceForm(Type aFormType, out String error)
        {
            error = "";
            if (!SoaBrowser.IsLoaded())
            {
                error = "You need to load a database first!";
                return null;
            }
            if (c_reqRegistry.Contains(aFormType) && !c_masterForm.IsRegistryEnumerated())
            {
                error = "You need to connect to the API Registry first!";
                return null;
            }
            if (c_reqRegistryLoaded.Contains(aFormType) && !c_masterForm.IsRegistryLoaded())
            {
                error = "You need to PROCESS the API Registry first!";
                return null;
            }
            FormRoot myForm = getOrCreateForm(aFormType);
            myForm.Show();
            myForm.Activate();
            return myForm;
        }

        /// <summary>
        /// Reuses the first open form of exactly this type and restores it if minimized. Otherwise
        /// it creates one through the parameterless constructor and gives it a copy of the master's
        /// icon.
        /// </summary>
        private static FormRoot getOrCreateForm(Type aFormType)
        {
            FormRoot myForm = null;
            foreach (Form f in Application.OpenForms)
                if (f.GetType() == aFormType)
                {
                    myForm = f as FormRoot;
                    break;
                }

            if (myForm == null || myForm.IsDisposed)
            {
                myForm = Activator.CreateInstance(aFormType) as FormRoot;
                Icon mainIcon = GetIcon();
                if (mainIcon != null)
                    myForm.Icon = (Icon)mainIcon.Clone();
            }
            else
            {
                if (myForm.WindowState == FormWindowState.Minimized)
                    myForm.WindowState = FormWindowState.Normal;
            }
            return myForm;
        }

        /// <summary>
        /// Returns the first open form whose type equals the named type. A name that Type.GetType
        /// cannot resolve matches no form, giving null.
        /// </summary>
        private static Form getFormOfType(String typeName)
        {
            Form selectForm = null;
            foreach (Form f in Application.OpenForms)
                if (f.GetType() == Type.GetType(typeName))
                {
                    selectForm = f;
                    break;
                }
            return selectForm;
        }

        private static Form getFormOfType(Type formType)
        {
            Form selectForm = null;
            foreach (Form f in Application.OpenForms)
                if (f.GetType() == formType)
                {
                    selectForm = f;
                    break;
                }
            return selectForm;
        }
        /// <summary>
        /// Makes dom the current domain and pushes it to each open FormRoot that requires service
        /// domains. Forms of the sender's type are skipped, including other instances of that type.
        /// </summary>
        public static void PropagateSelectedDomainChange(Form sender, ServiceDomainEntity dom)
        {
            CurrentServiceDomain = dom;
            foreach (Form f in Application.OpenForms)
                if (f.GetType() != sender.GetType())
                {
                    FormRoot fr = f as FormRoot;
                    if (fr != null && fr.RequiresServiceDomains)
                        fr.ForceDomainToShow(dom);
                }
        }

        /// <summary>
        /// Restores a form's saved position, size and window state. The key is the form's type
        /// name, or the type name, '-' and keyIn, matching SaveFormLayout. Without a saved entry
        /// the form keeps its designer layout.
        /// </summary>
        public static void LoadFormLayoutFromSettings(Form aForm, String keyIn = null, bool enforceMinSize = false)
        {
            String key = keyIn==null?aForm.GetType().Name: aForm.GetType().Name+"-"+ keyIn;
            // Layouts are only loaded through the master. A missing master is repaired when this
            // form is itself a master; otherwise a fatal error is logged and Application.Exit is
            // called.
            if ( c_masterForm == null)
            {
                if ( aForm.GetType().IsSubclassOf(typeof(FormMaster)))
                {
                    OutputLog.LOG_NOTIFY("Internal error: missing Master Form - will attempt to recover!", OutputLog.LOG_TYPE.ERROR);
                    SetMasterForm(aForm as FormMaster);
                }
                else
                {
                    OutputLog.LOG_NOTIFY("Internal error: missing Master Form - cannot recover!", OutputLog.LOG_TYPE.FATAL);
                    Application.Exit();
                }
            }
            
            String[] formSettings = null;
            if ( !c_layouts.TryGetValue(key, out formSettings))
                return;
            try
            {
                // Parses the values after '=' in the first part. Example: 'FormX=0,10,20,800,600'
                // gives state 0 and bounds (10, 20, 800, 600). Any count other than five is
                // ignored, and a value that is not a number throws and is reported by the catch.
                List<int> finalSettings = formSettings[0].Split('=')[1].Split(',', StringSplitOptions.RemoveEmptyEntries).Select(v => int.Parse(v)).ToList();
                if (finalSettings.Count() == 5)
                {
                    Rectangle r = new(finalSettings[1], finalSettings[2], finalSettings[3], finalSettings[4]);
                    Screen targetScreen = null;
                    // Uses the first screen the rectangle touches, moving the rectangle right or
                    // down onto that screen and shrinking it to at most the screen size. Example:
                    // (-50, 10, 3000, 800) on a 1920 by 1080 screen at the origin becomes (0, 10,
                    // 1920, 800).
                    foreach (Screen screen in Screen.AllScreens)
                    {
                        Rectangle workingArea = screen.Bounds;
                        if (workingArea.IntersectsWith(r))
                        {
                            if (r.X < workingArea.X) r.X = workingArea.X;
                            if (r.Y < workingArea.Y) r.Y = workingArea.Y;
                            if (r.Width > workingArea.Width) r.Width = workingArea.Width;
                            if (r.Height > workingArea.Height) r.Height = workingArea.Height;
                            targetScreen = screen;
                            break;
                        }
                    }
                    if (targetScreen != null)
                    {
                        aForm.SetBounds(r.X, r.Y, r.Width, r.Height);
                        OutputLog.LOG("Initial Position of '" + aForm.Text + "' " + r.ToString(), OutputLog.LOG_TYPE.INFO_WITH_TIME);
                    }
                    else
                    {
                        OutputLog.LOG("Unable to set the initial Position of '" + aForm.Text + "' ", OutputLog.LOG_TYPE.INFO_WITH_TIME);
                    }
                    // The window state is applied after the bounds, and also when no screen
                    // matched and the bounds were left unchanged.
                    aForm.WindowState = (FormWindowState)finalSettings[0];
                }
            }
            catch
            {
                OutputLog.LOG_NOTIFY("Unable to set form layout of " + key, OutputLog.LOG_TYPE.STANDARD);
            }
        }

        /// <summary>
        /// Records the form's layout in the cache. Only when the form is the master is the whole
        /// cache written to settings, so other forms' layouts are saved when the master next saves.
        /// </summary>
        public static void SaveFormLayout(Form aForm, String keyIn = null)
        {
            String key = keyIn == null ? aForm.GetType().Name : aForm.GetType().Name + "-" + keyIn;
            // While the form is minimized or maximized, RestoreBounds holds its normal bounds, so
            // those are stored rather than the maximized ones.
            Rectangle rect = aForm.WindowState == FormWindowState.Normal ? aForm.DesktopBounds : aForm.RestoreBounds;
            String value = $"{(int)aForm.WindowState},{rect.Left},{rect.Top},{rect.Width},{rect.Height}";
            String[] threeParts = [key + '=' + value];
            c_layouts[key] = threeParts;

            if (c_masterForm == aForm)
            { 
                StringCollection theSettings = new();
                foreach (var p in c_layouts)
                {
                    String[] settings = p.Value;
                    String sAll = settings[0];
                    // Rejoins the parts with ';', the separator that getLayoutsFromSettings splits
                    // on.
                    if (settings.Count() > 1)
                        for (int i = 1; i < settings.Count(); i++)
                            sAll += ";" + settings[i];
                    theSettings.Add(sAll);
                }
                MasterForm.SaveAllFormsLayouts(theSettings);
            }
        }

        /// <summary>
        /// Loads the layout cache from the master's settings. With the Ctrl key held at start, or
        /// with no settings, saved layouts are cleared and an empty collection is saved. Each key
        /// is the text before '=' in an entry's first part, and a duplicate key makes
        /// Dictionary.Add throw.
        /// </summary>
        private static void getLayoutsFromSettings(bool startedWithCtrlKey)
        {
            StringCollection layouts = MasterForm.GetAllFormsLayouts();
            if (startedWithCtrlKey || layouts == null)
            {
                layouts = new StringCollection();
                OutputLog.LOG("All Saved Windows positions cleared (program started with Ctrl-Key pressed).", OutputLog.LOG_TYPE.STANDARD);
                MasterForm.SaveAllFormsLayouts(layouts);
            }
            c_layouts = new Dictionary<String, String[]>();
            foreach (String s in layouts)
            {
                String[] parts = s.Split(';');
                String[] keyParts = parts[0].Split('=');
                c_layouts.Add(keyParts[0], parts);
            }
        }

        /// <summary>
        /// Returns a fresh display choice showing only services and endpoints, including mediated
        /// endpoints and unconnected items.
        /// </summary>
        public static ConnectorDisplayChoice GetDisplayChoiceApi()
        {
            ConnectorDisplayChoice choice = new();
            choice.EntitiesToShow.Clear();
            choice.EntitiesToShow.Add(typeof(ServiceEntity));
            choice.EntitiesToShow.Add(typeof(EndpointEntity));
            choice.ShowMediatedEndpoints = true;
            choice.ShowUnconnected = true;
            return choice;
        }

        /// <summary>
        /// The master's concrete type must declare a public static GetLastUsedTreeChoice. It is
        /// found by reflection and invoked with no target; if it is missing, GetMethod returns null
        /// and the call throws.
        /// </summary>
        public static void LoadLastUsedTreeChoice()
        {
            if (MasterForm == null)
                return;
            AssetTreeDisplayChoice.SetLastUsed(MasterForm.GetType().GetMethod("GetLastUsedTreeChoice").Invoke(null, null) as String);
        }

        public static void SaveLastUsedTreeChoice()
        {
            if (MasterForm == null)
                return;
            string lastUsedChoice = AssetTreeDisplayChoice.LastUsed;
            MasterForm.GetType().GetMethod("SaveLastUsedTreeChoice").Invoke(null, [lastUsedChoice]);
        }

        /// <summary>
        /// Loads saved tree display choices and the save-on-change flag through static methods
        /// looked up by name on the master's type. Nothing changes when there is no master or no
        /// saved choices.
        /// </summary>
        public static void GetTreeChoicesFromSettings()
        {
            if (MasterForm == null)
                return;
            StringCollection choices = MasterForm.GetType().GetMethod("GetTreeDisplayChoices").Invoke(null, null) as StringCollection;
            if (choices == null)
                return;
            AssetTreeDisplayChoice.UserChoicesFromSettings(choices);
            FormAssetSelectDlg.SaveOnSelectionChange = (bool)MasterForm.GetType().GetMethod("GetSaveOnSelectionChange").Invoke(null, null);
        }

        /// <summary>
        /// Same as GetTreeChoicesFromSettings, except that the choices come from the master's
        /// GetTreeDisplayChoices2 instance method.
        /// </summary>
        public static void GetTreeChoicesFromSettings2()
        {
            if (MasterForm == null)
                return;
            StringCollection choices = (StringCollection)MasterForm.GetTreeDisplayChoices2();
            if (choices == null)
                return;
            AssetTreeDisplayChoice.UserChoicesFromSettings(choices);
            FormAssetSelectDlg.SaveOnSelectionChange = (bool)MasterForm.GetType().GetMethod("GetSaveOnSelectionChange").Invoke(null, null);
        }

        /// <summary>
        /// Writes the serialized choices and the save-on-change flag through the master's static
        /// save methods, looked up by name.
        /// </summary>
        public static void SaveTreeDisplayChoices()
        {
            if (MasterForm == null)
                return;
            StringCollection choices = AssetTreeDisplayChoice.SerializeUserChoices();
            MasterForm.GetType().GetMethod("SaveTreeDisplayChoices").Invoke(null, [choices]);
            MasterForm.GetType().GetMethod("SaveSaveOnSelectionChange").Invoke(null, [FormAssetSelectDlg.SaveOnSelectionChange]);
        }

        /// <summary>
        /// Maps a drop point, given in screen coordinates, to the grid row under it.
        /// cellCoordinates holds (column, row) and may contain -1 for headers or empty space. The
        /// row is null whenever the row index is negative.
        /// </summary>
        public static DataGridViewRow GetDestinationRow(DataGridView grid, DragEventArgs e, out Point cellCoordinates)
        {

            Point renderedDataGridViewCell = grid.PointToClient(new Point(e.X, e.Y));
            int rowAtDropPoint = grid.HitTest(renderedDataGridViewCell.X, renderedDataGridViewCell.Y).RowIndex;
            int columnAtDropPoint = grid.HitTest(renderedDataGridViewCell.X, renderedDataGridViewCell.Y).ColumnIndex;
            cellCoordinates = new Point(columnAtDropPoint, rowAtDropPoint);

            if (rowAtDropPoint < 0)
                return null;
            return grid.Rows[rowAtDropPoint];
        }

        public static DataGridViewRow GetDestinationRow(DataGridView grid, DragEventArgs e)
        {
            Point renderedDataGridViewCell = grid.PointToClient(new Point(e.X, e.Y));
            int rowAtDropPoint = grid.HitTest(renderedDataGridViewCell.X, renderedDataGridViewCell.Y).RowIndex;
            _ = grid.HitTest(renderedDataGridViewCell.X, renderedDataGridViewCell.Y).ColumnIndex;

            if (rowAtDropPoint < 0)
                return null;
            return grid.Rows[rowAtDropPoint];
        }

        /// <summary>
        /// Entity of the first selected row, or of the row holding the first selected cell when no
        /// full row is selected. Null when nothing is selected or the row's Tag is not an Entity.
        /// </summary>
        public static Entity GetSingleSelectedEntity(DataGridView grid)
        {
            Entity entity = null;
            if (grid.SelectedRows.Count > 0)
                entity = grid.SelectedRows[0].Tag as Entity;
            else if (grid.SelectedCells.Count > 0)
                entity = grid.Rows[grid.SelectedCells[0].RowIndex].Tag as Entity;
            return entity;
        }

        /// <summary>
        /// Selects the first row whose Tag is this entity object. Other selections stay unless
        /// clearAllFirst is set.
        /// </summary>
        public static void SelectEntityRow(DataGridView grid, SoaEntity entity, bool clearAllFirst = false)
        {
            if (clearAllFirst)
                grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                if (row.Tag == entity)
                {
                    row.Selected = true;
                    return;
                }
        }

        /// <summary>
        /// Tries the row of the current selection first and scans all rows when that row's Tag is
        /// not the entity; null if no row carries it.
        /// </summary>
        public static DataGridViewRow GetRowOfEntity(DataGridView grid, SoaEntity entity)
        {
            DataGridViewRow row = null;
            if (grid.SelectedCells.Count == 1)
                row = grid.Rows[grid.SelectedCells[0].RowIndex];
            else if (grid.SelectedRows.Count == 1)
                row = grid.Rows[grid.SelectedCells[0].RowIndex];
            if (row == null || row.Tag != entity)
                foreach (DataGridViewRow r in grid.Rows)
                    if (r.Tag == entity)
                    {
                        row = r;
                        break;
                    }
            return row;
        }

        /// <summary>
        /// Resets the grid to a read-only two-column property list. The name column sizes to its
        /// content and can be sorted; the value column fills the remaining width.
        /// </summary>
        public static void RebuildPropGridForAsset(DataGridView grid)
        {
            grid.Rows.Clear();
            grid.Columns.Clear();

            grid.Columns.Add("property", "Property");
            grid.Columns.Add("value", "Value");

            grid.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].ReadOnly = true;
            grid.Columns[0].ValueType = typeof(String);
            grid.Columns[1].ValueType = typeof(String);
            grid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Clears the rows and puts a new 'Restriction' column in front of the existing ones. The
        /// grid must already have at least two columns, which become indices 1 and 2 and lose
        /// sorting.
        /// </summary>
        public static void RebuildPropGridForPolicy(DataGridView grid)
        {
            grid.Rows.Clear();
            DataGridViewColumn pCol = new DataGridViewTextBoxColumn();
            grid.Columns.Insert(0, pCol);
            pCol.ReadOnly = true;
            pCol.HeaderText = "Restriction";
            grid.Columns[0].ValueType = typeof(String);
            grid.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// An existing file or directory is accepted at once. For any other path the user decides
        /// whether to use it anyway.
        /// </summary>
        public static bool CheckFile(String aPath)
        {
            if ((!File.Exists(@aPath)) && (!Directory.Exists(@aPath)) &&
                       MessageBox.Show("File: '" + aPath + "' does not exist. Use anyway?", "File not found", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the first entity type present in the drag data, checked in this fixed order, or
        /// object when none is present.
        /// </summary>
        public static Type GetDraggedSoaEntity(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(HostEntity)))
                return typeof(HostEntity);
            if (e.Data.GetDataPresent(typeof(AddressEntity)))
                return typeof(AddressEntity);
            if (e.Data.GetDataPresent(typeof(EndpointDB)))
                return typeof(EndpointDB);
            if (e.Data.GetDataPresent(typeof(EndpointRegistry)))
                return typeof(EndpointRegistry);
            if (e.Data.GetDataPresent(typeof(ApplEntity)))
                return typeof(ApplEntity);
            if (e.Data.GetDataPresent(typeof(ServiceEntity)))
                return typeof(ServiceEntity);
            if (e.Data.GetDataPresent(typeof(BusinessUnitEntity)))
                return typeof(BusinessUnitEntity);
            if (e.Data.GetDataPresent(typeof(OrgEntity)))
                return typeof(OrgEntity);
            if (e.Data.GetDataPresent(typeof(AdministratorEntity)))
                return typeof(AdministratorEntity);
            return typeof(object);
        }

        /// <summary>
        /// Sizes each non-special column to its content once and then fixes that width. Reading
        /// Width while AllCells applies and writing it back makes the fitted width explicit before
        /// automatic sizing is switched off, so users can still resize the column.
        /// </summary>
        public static void ExpandGrid(DataGridView grid, List<DataGridViewColumn> specials = null)
        {
            List<DataGridViewColumn> specialColumns = specials == null ? new List<DataGridViewColumn>() : specials;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (!specialColumns.Contains(column))
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    column.Width = column.Width;
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                }
            }
        }
        /// <summary>
        /// Follows ActiveControl down nested containers to the innermost focused control. Returns
        /// the control itself if it is not a container, and null if a container has no active
        /// control.
        /// </summary>
        public static Control FindFocusedControl(Control control)
        {
            IContainerControl container = control as IContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }
            return control;
        }

        /// <summary>
        /// Form variant; returns null when no control in the form is active.
        /// </summary>
        public static Control FindFocusedControl(Form form)
        {
            Control focusedControl = null;
            IContainerControl container = form;
            while (container != null)
            {
                focusedControl = container.ActiveControl;
                container = focusedControl as IContainerControl;
            }
            return focusedControl;
        }
 
        public static readonly Color BackColorInactive = Color.FromArgb(230, 240, 240);
        public static readonly Color BackColorOrange = Color.Orange;
        public static readonly Color BackColorCyan = Color.FromArgb(38, 196, 241);

        /// <summary>
        /// Short pauses before and after the system beep.
        /// </summary>
        public static void BEEP()
        {
            Thread.Sleep(20);
            SystemSounds.Beep.Play();
            Thread.Sleep(20);
        }

        /// <summary>
        /// Flashes the control yellow with a beep. Refresh paints the yellow at once, because the
        /// UI thread then sleeps; the old colour is set back afterwards and appears on the next
        /// repaint.
        /// </summary>
        public static void BLINK(Control aControl)
        {
            Color oldC = aControl.BackColor;
            aControl.BackColor = Color.Yellow;
            aControl.Refresh();
            Thread.Sleep(20);
            SystemSounds.Beep.Play();
            aControl.BackColor = oldC;
        }

        /// <summary>
        /// Prepares a WebView2 control whose user data is kept under the master's work folder.
        /// Nothing happens without a work folder, and a missing log folder is only reported.
        /// </summary>
        public static void SetBrowserEnvironment(FormMaster master, Microsoft.Web.WebView2.WinForms.WebView2 browser)
        {
            String workDir = master.GetWorkDirectory();
            if (String.IsNullOrWhiteSpace(workDir))
                return;
            // The browser data goes in "LOG\wv2" under the work folder, with or without a trailing
            // backslash. The log folder must already exist.
            String logDir = workDir.Last() == '\\' ? workDir + @"LOG\" : workDir + @"\LOG\";
            if (!Directory.Exists(logDir))
            { 
                OutputLog.LOG_NOTIFY("Incorrect behaviour possible, missing directory " + logDir, OutputLog.LOG_TYPE.STANDARD);
                return;
            }
            setWebView2Environment(browser, logDir + @"wv2");
        }

        public static void SetBrowserEnvironment(Microsoft.Web.WebView2.WinForms.WebView2 browser)
        {
            // Uses the registered master form as the source of the work folder.
            SetBrowserEnvironment(FsB.MasterForm, browser);
        }

        /// <summary>
        /// Creates a WebView2 environment with the given user data folder and attaches the browser
        /// to it. Callers cannot await this, so the browser is usable only once it has finished.
        /// </summary>
        private static async void setWebView2Environment(Microsoft.Web.WebView2.WinForms.WebView2 browser, String dataDir)
        {

            try
            {
                // Passes the browser argument that lets file pages read other local files, and
                // enables sign-on with the primary Windows account.
                CoreWebView2EnvironmentOptions options = new(("--allow-file-access-from-files"));
                options.AllowSingleSignOnUsingOSPrimaryAccount = true;
                // Continues on the UI thread, where the browser control must be called. Any failure
                // is reported by the catch below, because async void cannot return it to the caller.
                CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(null, dataDir, options).ConfigureAwait(continueOnCapturedContext: true);
                await browser.EnsureCoreWebView2Async(env).ConfigureAwait(continueOnCapturedContext: true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Browser environment not set: " + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Centres the document browser by setting both side panels to half the width left over
        /// beyond maxDocWidth. Example: a 1900-pixel form with the default 1500 gives 200 pixels
        /// per panel. Does nothing while the browser has no source.
        /// </summary>
        public static void ResizeDocPane(Form parentForm, WebView2 docBrowser, Panel panelDocLeft, Panel panelDocRight, int maxDocWidth = 1500)
        {
            if (docBrowser.Source == null)
                return;
            int diff = (parentForm.Width - maxDocWidth) / 2;
            if (panelDocLeft.Width != diff)
                panelDocLeft.Width = diff;
            if (panelDocRight.Width != diff)
                panelDocRight.Width = diff;
        }

        /// <summary>
        /// Builds one line with the version the database was last saved with and the product
        /// version from the ClickOnce_CurrentVersion environment variable, which adds nothing when
        /// that variable is unset. Failures are logged, and the text built so far is returned.
        /// </summary>
        public static String GetVersionStrings()
        {
            String versions = "";
            try
            {
                String versionDB = Housekeeping.ProductVersionDB;
                versions += "Database last saved with Reconciler version: " + versionDB;

                String match = Environment.GetEnvironmentVariable("ClickOnce_CurrentVersion");
                versions += " using " + System.Windows.Forms.Application.ProductName + " version: " + match;
            }
            catch (Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Falied getting versions", ex);
            }
            return versions;
        }

        /// <summary>
        /// Creates any missing work subdirectories under workDirectoryPath. Returns false with
        /// error set on an exception. It also returns false when 'web' holds fewer than five files,
        /// or when 'web' or 'DOC' had to be created, since those need downloaded contents; the
        /// optional messages tell the user.
        /// </summary>
        public static bool EnsureWorkSubdirectories(String workDirectoryPath, List<String> dirNames, out String error, bool issueWarnings = true)
        {
            error = "";
            String path = "";
            bool consistencyWarning = true;
            try
            {
                foreach (String subdirName in dirNames)
                {
                    // Example: workDirectoryPath 'C:\work' and subdirectory 'web' give
                    // 'C:\work\web'.
                    path = workDirectoryPath + (subdirName.EndsWith(@"\") ? subdirName : @"\" + subdirName);
                    if (Directory.Exists(path))
                    {
                        if (subdirName.Equals("web"))
                        {
                            DirectoryInfo theDir = new (path);
                            FileInfo[] files = theDir.GetFiles("*");
                            int count = files.Count();
                            // Below five files the web folder counts as incomplete, and the
                            // warning lists the files that are there.
                            if (count < 5)
                            {
                                consistencyWarning = false;
                                if (issueWarnings)
                                    FsB.INFORM_WARNING("Directory " + path + " appears incomplete. It contains:\r\n" + string.Join("\r\n", files.ToList().ConvertAll(s => s.ToString())));
                            }
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(path);
                        if (!Directory.Exists(path))
                            throw new Exception("INTERNAL ERROR in EnsureWorkSubdirectories");
                        if (subdirName.Equals("web") || subdirName.Equals("DOC"))
                        {
                            if (issueWarnings)
                                FsB.INFORM("Download the directory contents form www.product-site.example for: " + path);
                            consistencyWarning = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = OutputLog.PROCESS_EXCEPTION("Unable to get the directory " + path, ex);
                return false;
            }
            return consistencyWarning;
        }

        /// <summary>
        /// Opens sUrl through the shell, so a web address goes to the default browser and a file to
        /// its associated program. The current directory is put back in the finally block, and
        /// failures are only logged.
        /// </summary>
        public static void ExecuteShell(String sUrl)
        {
            String dir = Environment.CurrentDirectory;
            try
            {
                Process.Start(new ProcessStartInfo(sUrl) { UseShellExecute = true });
            }

            catch (Exception ex)
            {
                _ = OutputLog.PROCESS_EXCEPTION("Failed starting default program with \"" + sUrl + "\"", ex);
            }
            finally
            {
                Environment.CurrentDirectory = dir;
            }
        }
    }
}

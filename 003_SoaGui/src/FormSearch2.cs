/*
 * Runs a floating search dialog over one DataGridView or TreeView, in two modes. In text mode the
 * typed string is compared with cell values, node text, or entity names and descriptions, in one
 * of four ways: exact, "*" wildcards, regular expression or fuzzy. In entity mode an entity
 * dropped onto the form is looked up either itself or through its related entities. Matches become
 * selected grid rows or highlighted tree nodes, and the four navigation buttons step through them
 * with the shared m_currentIndex. A drop sets m_entityToFind, typing clears it, and each switch
 * rebuilds comboMethod; a browse-only variant only steps through nodes highlighted beforehand.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoaScapeLib;

namespace SoaGui
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public partial class FormSearch2 : FormFloatingDialog
    {
        /// <summary>
        /// The constructor sets exactly one of m_grid and m_tree, and every handler picks its grid
        /// or tree path by testing m_grid for null.
        /// </summary>
        protected DataGridView m_grid;
        /// <summary>
        /// Position of the current match. In grid mode it indexes m_grid.SelectedRows; in tree mode
        /// it is the rank passed to FsB.SelectHighlighted, from 0 to m_highlightedCntTree - 1.
        /// </summary>
        private int m_currentIndex;

        protected TreeView m_tree;
        /// <summary>
        /// Number of highlighted tree nodes after the last search or at browse start. Tree
        /// navigation clamps m_currentIndex against it.
        /// </summary>
        private int m_highlightedCntTree;
        /// <summary>
        /// Display names for the type filter. The list runs parallel to m_treeTypes, so entry i
        /// names type i and sits at comboTypes index i + 1, after "&lt;ANY TYPE&gt;".
        /// </summary>
        private List<string> m_treeTypeNames;
        private List<Type> m_treeTypes;

        /// <summary>
        /// Non-null only in entity mode. Null means the typed text is searched, and
        /// buttonSearch_Click and ComboInput_TextChanged choose their path by this test.
        /// </summary>
        private SoaEntity m_entityToFind;
        /// <summary>
        /// Fuzzy threshold in percent, set just before each text search from comboPercentage: "&gt;
        /// 90%" (index 0) gives 10, "&gt; 50%" (index 4) gives 50.
        /// </summary>
        private int m_maxDistance;

        /// <summary>
        /// The static list keeps the search history for later dialogs in the same process.
        /// buttonDone_Click fills it and FormSearch_Load copies it back into comboInput.
        /// </summary>
        private static List<string> c_previous = new List<string>();
        /// <summary>
        /// Set by SetForBrowsingOnly before the form loads; FormSearch_Load then builds the reduced
        /// browse layout in place of the search inputs.
        /// </summary>
        public bool BrowseOnly { get; private set; }

        private List<string> m_stringSearchMethods = new List<string>();  // maintain only for text searches

        public FormSearch2(System.Windows.Forms.Control whereToSearch, FormRoot owner)
            : base(whereToSearch, owner)

        {
            m_owner = owner;
            // The comparisons are exact type checks, so a class derived from TreeView or
            // DataGridView sets neither field.
            if (whereToSearch.GetType() == typeof(TreeView))
            {
                m_tree = whereToSearch as TreeView;
            }
            else if (whereToSearch.GetType() == typeof(DataGridView))
            {
                m_grid = whereToSearch as DataGridView;
            }
            // When neither field is set, a message box appears and the constructor returns before
            // InitializeComponent builds the controls.
            if (null == m_tree && null == m_grid)
            {
                MessageBox.Show("Search is only possible in Grids and Tree Views (internal error)");
                return;
            }
            InitializeComponent();
            toolStrip1.BackColor = Color.FromArgb(185, 209, 234);
        }

        /// <summary>
        /// Must be called before the form loads, because FormSearch_Load reads BrowseOnly once. The
        /// text takes the place of the hidden input box.
        /// </summary>
        public void SetForBrowsingOnly(string textToShow = "")
        {
            BrowseOnly = true;
            labelBrowse.Text = textToShow;
        }

        /// <summary>
        /// This turns the wildcard text into a regular expression. All else is escaped first, so "*"
        /// is the only wildcard. Example: "app*.dll" becomes "app.*\.dll". The result is not
        /// anchored, so it matches anywhere inside the value. Other regex characters such as "?" or
        /// "(" stand for themselves.
        /// </summary>
        private string wildCardToRegex(string textToFind)
        {
            return Regex.Escape(textToFind)
                             .Replace("\\*", ".*");
        }

        #region search for entities in general

        /// <summary>
        /// Decides whether tagEntity is related to m_entityToFind, for the non-exact entity search.
        /// For an application this holds for another entity with the same Application, for a
        /// physical host listing it, for a link whose consumer has that Application, and for an
        /// administrator managing it. For a host or an address, tagEntity must be in the physical
        /// realm and must share that host (an address uses its own Host). Every other pairing
        /// returns false.
        /// </summary>
        private bool matchEntity(SoaEntity tagEntity)
        {
            if (null == tagEntity) { return false; }

            Type seType = m_entityToFind.GetType();
            Type teType = tagEntity.GetType();

            if (seType == typeof(ApplEntity))
            {
                var sea = m_entityToFind as ApplEntity;
                if (teType == typeof(ApplEntity))
                {
                    if (sea.Application == (tagEntity as ApplEntity).Application) { return true; }
                }
                else if (teType == typeof(HostEntity) && sea.EntityRealm == Realm.Physical)
                {
                    if ((tagEntity as HostEntity).Applications.Contains(sea)) { return true; }
                }
                else if (teType == typeof(LinkEntity))
                {
                    // A link counts through its consumer side only.
                    if ((tagEntity as LinkEntity).Consumer.Application == sea.Application) { return true; }
                    return false;
                }
                else if (teType == typeof(AdministratorEntity))
                {
                    if ((tagEntity as AdministratorEntity).ManagedApplications.Contains(sea.Application)) { return true; }
                    return false;
                }
            }
            else if (seType == typeof(HostEntity))
            {
                // Hosts exist only in the physical realm, so a tag from any other realm is
                // rejected before the type checks.
                if (tagEntity.EntityRealm != Realm.Physical)
                {
                    return false;
                }
                if (teType == typeof(ApplEntity))
                {
                    if ((tagEntity as ApplEntity).Host == m_entityToFind) { return true; }
                    return false;
                }
                if (teType == typeof(LinkEntity))
                {
                    if ((tagEntity as LinkEntity).Consumer.Host == m_entityToFind) { return true; }
                    return false;
                }
                if (teType == typeof(AddressEntity))
                {
                    if ((tagEntity as AddressEntity).Host == m_entityToFind) { return true; }
                    return false;
                }
            }
            else if (seType == typeof(AddressEntity))
            {
                if (tagEntity.EntityRealm != Realm.Physical)
                {
                    return false;
                }
                // An address is matched by way of its host; without a host nothing can match.
                var host = (m_entityToFind as AddressEntity).Host;
                if (null == host) { return false; }
                if (teType == typeof(HostEntity)) { return tagEntity == host; }
                if (teType == typeof(ApplEntity))
                {
                    if ((tagEntity as ApplEntity).Host == host) { return true; }
                    return false;
                }
                if (teType == typeof(LinkEntity))
                {
                    if ((tagEntity as LinkEntity).Consumer.Host == host) { return true; }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Entity-mode tree search. Highlights are cleared, every root subtree is walked
        /// depth-first, and the count is then read back from the tree. With no hits the "NO MATCH"
        /// label shows and navigation hides. Otherwise the first highlighted node is selected and
        /// the counter reads for example "( 3x )".
        /// </summary>
        private void searchIntree(bool exactMatch = false)
        {
            FsB.ClearHighlight(m_tree);
            m_highlightedCntTree = 0;
            foreach (TreeNode node in m_tree.Nodes)
            {
                traverseChildNodes(node, exactMatch);
            }
            // The count comes from the tree and not from the walk, so it also covers nodes FsB
            // highlights itself.
            m_highlightedCntTree = FsB.HighlightedCount(m_tree);

            if (0 == m_highlightedCntTree)
            {
                labelMatch.Visible = true;
                setNavigationVisibilty(false);
                return;
            }

            labelMatch.Visible = false;
            setNavigationVisibilty(true);

            m_currentIndex = 0;
            labelCnt.Text = "( " + m_highlightedCntTree.ToString() + "x )";
            FsB.SelectHighlighted(m_tree, m_currentIndex);
        }

        /// <summary>
        /// Depth-first walk: a node is tested before its children, so the highlight order follows
        /// the tree's display order.
        /// </summary>
        private void traverseChildNodes(TreeNode node, bool exactMatch)
        {
            if (findInNode(node, exactMatch))
            {
                FsB.HightlightNode(node, false);
            }
            foreach (TreeNode child in node.Nodes)
            {
                traverseChildNodes(child, exactMatch);
            }
        }

        /// <summary>
        /// With exactMatch, a node matches when its Tag is the dropped entity itself. When the
        /// dropped entity is an application, a link node whose consumer is that application also
        /// matches. Without exactMatch the entity itself and the related-entity rules in matchEntity
        /// match.
        /// </summary>
        private bool findInNode(TreeNode node, bool exactMatch)
        {
            if (null == node.Tag) { return false; }

            if (exactMatch)
            {
                if (node.Tag == m_entityToFind) { return true; }
                if (m_entityToFind.IsApplication) // match LINK to an application
                {
                    if (node.Tag.GetType() == typeof(LinkEntity) &&
                        (node.Tag as LinkEntity).Consumer == m_entityToFind) { return true; }
                }
                return false;
            }

            // The direct identity test also keeps the node whose Tag is the sought entity, which
            // matchEntity does not report for every entity type.
            var entity = node.Tag as SoaEntity;
            return node.Tag == m_entityToFind || matchEntity(entity);
        }
        #endregion

        #region search for text in generic TreeView
        /// <summary>
        /// Text-mode tree search. The same clear, walk, count and select steps as the entity
        /// overload, but each node is tested with the method, type filter and property chosen in
        /// the combos.
        /// </summary>
        private void searchIntree(string textToFind)
        {
            FsB.ClearHighlight(m_tree);
            m_highlightedCntTree = 0;
            // The threshold is refreshed only for fuzzy matching (method index 3), the only case
            // that reads it.
            if (comboMethod.SelectedIndex == 3)
            {
                // extra UI control
                m_maxDistance = (comboPercentage.SelectedIndex + 1) * 10;   // derived value from UI dropdown !!
            }
            foreach (TreeNode node in m_tree.Nodes)
            {
                // The method index here is always 0 or more, which sends traverseChildNodes to
                // matching and not to type collection.
                traverseChildNodes(node, comboMethod.SelectedIndex, textToFind, comboTypes.SelectedIndex, comboProperties.SelectedIndex);
            }
            m_highlightedCntTree = FsB.HighlightedCount(m_tree);
            if (0 == m_highlightedCntTree)
            {
                labelMatch.Visible = true;
                setNavigationVisibilty(false);
                return;
            }

            labelMatch.Visible = false;
            setNavigationVisibilty(true);

            m_currentIndex = 0;
            labelCnt.Text = "( " + m_highlightedCntTree.ToString() + "x )";
            FsB.SelectHighlighted(m_tree, m_currentIndex);
        }

        /// <summary>
        /// Rebuilds the parallel type lists by walking the whole tree with action -1. Types are
        /// listed in the order they are first met depth-first, and each type appears once.
        /// </summary>
        private void getTreeInfo()
        {
            m_treeTypeNames = new List<string>();
            m_treeTypes = new List<Type>();

            foreach (TreeNode node in m_tree.Nodes)
            {
                traverseChildNodes(node, -1);
            }
        }

        /// <summary>
        /// One walker serves two jobs. A negative actionIndex collects node tag types; 0 to 3 is a
        /// comboMethod index, passed on with the search text and filters.
        /// </summary>
        private void traverseChildNodes(TreeNode node, int actionIndex, string textToFind = "", int typeSwitch = 0, int propertySwitch = 0)
        {
            if (actionIndex < 0)
            {
                getNodeTagType(node);
            }
            else
            {
                findInNode(node, textToFind, actionIndex, typeSwitch, propertySwitch);
            }
            foreach (TreeNode child in node.Nodes)
            {
                traverseChildNodes(child, actionIndex, textToFind, typeSwitch, propertySwitch);
            }
        }

        /// <summary>
        /// propertySwitch is the comboProperties index. At 0 the node's displayed text is matched,
        /// whatever its Tag. At 1 to 3 only nodes with an entity Tag are tested, first filtered by
        /// type when typeSwitch is not 0.
        /// </summary>
        private void findInNode(TreeNode node, string textToFind, int actionIndex, int typeSwitch, int propertySwitch)
        {
            if (propertySwitch == 0)
            {
                treeSelectIfMatch(node.Text, actionIndex, textToFind, node);
                return;
            }

            if (null == node.Tag) { return; }     // Tag must exist for an entity

            var typeIdx = typeSwitch - 1;    // 0 => any type
            // typeSwitch counts "<ANY TYPE>" as 0, so typeSwitch 2 selects m_treeTypes[1]. The
            // type test is exact, so subclasses of the chosen type are skipped.
            if (typeSwitch != 0 && node.Tag.GetType() != m_treeTypes[typeIdx])
            {
                return;
            }
            var entity = node.Tag as Entity;
            if (null == entity) { return; }     // a group node's role or type has no name

            switch (propertySwitch)
            {
                case 1:     // name and description
                    // The description is tried only when the name fails, so a node is highlighted
                    // at most once even if both match.
                    if (!treeSelectIfMatch(entity.Name, actionIndex, textToFind, node))
                    {
                        treeSelectIfMatch(entity.Description, actionIndex, textToFind, node);
                    }
                    break;
                case 2:
                    treeSelectIfMatch(entity.Name, actionIndex, textToFind, node);
                    break;
                case 3:
                    treeSelectIfMatch(entity.Description, actionIndex, textToFind, node);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Highlights node and returns true when value matches by the given method. Exact mode is
        /// case-sensitive here, while wildcards and regular expressions ignore case. An invalid
        /// regular expression throws inside the try; it is logged and counts as no match.
        /// </summary>
        private bool treeSelectIfMatch(string value, int actionIndex, string textToFind, TreeNode node)
        {
            if (null == value) { return false; }     // no description (or name) to match
            try
            {
                switch (actionIndex)
                {
                    case 0:
                        if (value.Equals(textToFind))
                        {
                            FsB.HightlightNode(node, false);
                            return true;
                        }
                        break;
                    case 1:
                        string pattern = wildCardToRegex(textToFind);
                        if (Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase))
                        {
                            FsB.HightlightNode(node, false);
                            return true;
                        }
                        break;
                    case 2:
                        if (Regex.IsMatch(value, textToFind, RegexOptions.IgnoreCase))
                        {
                            FsB.HightlightNode(node, false);
                            return true;
                        }
                        break;
                    // Example with m_maxDistance 20 ("> 80%"): "servir" against "server" is 1
                    // edit, and 1 * 100 = 100 < 20 * 6 = 120, so it matches. At 10 ("> 90%") 100 <
                    // 60 fails.
                    case 3:
                        // A match needs an edit distance below m_maxDistance percent of the
                        // longer text ("> 90%" alike: fewer than 10 edits per 100 characters).
                        if (value.LevenshteinDistance(textToFind) * 100 < m_maxDistance * Math.Max(value.Length, textToFind.Length))  // heavy work, so just once here
                        {
                            FsB.HightlightNode(node, false);
                            return true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception x)
            {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Internal error in serach", x);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Records the runtime type of an entity tag the first time it is seen. IsSubclassOf
        /// excludes tags whose type is exactly SoaEntity, as well as every non-entity tag.
        /// </summary>
        private void getNodeTagType(TreeNode node)
        {
            if (null == node.Tag) { return; }     // Tag must exist for an entity

            Type nodeType = node.Tag.GetType();

            if (!nodeType.IsSubclassOf(typeof(SoaEntity)))
            {
                return;
            }
            // Both lists grow together, which keeps the index link that findInNode uses with
            // typeSwitch - 1.
            if (!m_treeTypes.Contains(nodeType))
            {
                m_treeTypes.Add(nodeType);

                // Applications get a fixed plural label; other types show their EntityClassName.
                if (nodeType == typeof(ApplEntity))
                {
                    m_treeTypeNames.Add("Applications");
                }
                else
                {
                    m_treeTypeNames.Add((node.Tag as SoaEntity).EntityClassName);
                }
            }
        }
        #endregion

        #region search for entities in DataGridView
        /// <summary>
        /// Entity-mode grid search. All selections are cleared, then a row is selected when its own
        /// Tag entity or any cell Tag entity is the sought one or, when exactMatch is false,
        /// related by matchEntity. Only rows whose own Tag is a SoaEntity are tested at all.
        /// </summary>
        private void searchInGrid(bool exactMatch = false)
        {
            labelMatch.Visible = false;
            foreach (DataGridViewRow r in m_grid.SelectedRows) { r.Selected = false; }
            foreach (DataGridViewCell c in m_grid.SelectedCells) { c.Selected = false; }

            // -1 stands for all columns, so the cells of every column are checked when the row Tag
            // alone does not match.
            int columnIdx = -1;  // all columns
            try
            {
                SoaEntity entity = null;
                foreach (DataGridViewRow row in m_grid.Rows)
                {
                    if (null != row.Tag)
                    {
                        entity = row.Tag as SoaEntity;
                        if (null != entity)
                        {
                            if (entity == m_entityToFind || (!exactMatch && matchEntity(entity)))
                            {
                                row.Selected = true;
                            }
                            else if (columnIdx >= 0)
                            {
                                entity = row.Cells[columnIdx].Tag as SoaEntity;
                                if (entity == m_entityToFind || (!exactMatch && matchEntity(entity)))
                                {
                                    row.Selected = true;
                                }
                            }
                            else
                            {
                                // Row.Selected may be set several times for one row; a row counts
                                // once in SelectedRows.
                                foreach (DataGridViewColumn col in m_grid.Columns)
                                {
                                    var value = row.Cells[col.Index].Tag;
                                    if (value != null)
                                    {
                                        entity = value as SoaEntity;
                                        if (entity == m_entityToFind || (!exactMatch && matchEntity(entity)))
                                        {
                                            row.Selected = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (m_grid.SelectedRows.Count == 0)
                {
                    labelMatch.Visible = true;
                    setNavigationVisibilty(false);
                    return;
                }
                labelMatch.Visible = false;
                setNavigationVisibilty(true);

                labelCnt.Text = "( " + m_grid.SelectedRows.Count.ToString() + "x )";
                // Navigation starts at the highest SelectedRows index; "first" returns to it and
                // "last" goes to index 0.
                m_currentIndex = m_grid.SelectedRows.Count - 1;
                // Scrolling brings the row to the top of the grid; the row selection itself is
                // untouched.
                m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
            }
            catch (Exception x)
            {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Error in searching", x);
            }
        }
        #endregion

        #region search for text in generic DataGridView

        /// <summary>
        /// Both sides are lowercase when compared, because callers pass lowercased search text
        /// (a regular expression as typed, matched ignoring case). This makes even the exact mode
        /// case-insensitive. Null cells never match, and empty cells
        /// never match fuzzily.
        /// </summary>
        private bool matchCell(int methodIdx, DataGridViewRow row, int colIndex, string textToCompare)
        {
            // Cell Value, not Tag, is compared here, after ToString and lowercasing.
            if (null == row.Cells[colIndex].Value) { return false; }
            var rowValue = row.Cells[colIndex].Value.ToString().ToLower();
            switch (methodIdx)
            {
                case 0:     // exact match
                    return rowValue.Equals(textToCompare);
                case 1:     // wildcards
                    var pattern = wildCardToRegex(textToCompare);
                    return Regex.IsMatch(rowValue, pattern, RegexOptions.IgnoreCase);
                case 2:     // regular expression
                    return Regex.IsMatch(rowValue, textToCompare, RegexOptions.IgnoreCase);
                case 3:     // fuzzy match
                    // Empty or whitespace cells are skipped before the costly distance step.
                    if (string.IsNullOrWhiteSpace(rowValue)) { return false; }

                    int dist = rowValue.LevenshteinDistance(textToCompare);
                    // Same percentage rule as the tree search: the edit distance times 100 must be
                    // under m_maxDistance times the longer length.
                    return dist * 100 < m_maxDistance * Math.Max(rowValue.Length, textToCompare.Length);
                default:    // error node
                    return true;
            }
        }

        /* Specify the column - user overruled */
        private void searchInGrid(string textToFind)
        {
            DataGridViewColumn column = null;   // stays null, if seach all columns
            // The first return comes before any selection is cleared, so the earlier result stays
            // on screen.
            if (comboFields.SelectedIndex < 0)
            {
                MessageBox.Show("Select a column first!");
                return;
            }

            // extra UI control
            if (comboMethod.SelectedIndex == 3)
            {
                m_maxDistance = (comboPercentage.SelectedIndex + 1) * 10;   // derived value from UI dropdown !!
            }

            // visual control and internals - re-set
            labelMatch.Visible = false;
            foreach (DataGridViewRow r in m_grid.SelectedRows) { r.Selected = false; }
            foreach (DataGridViewCell c in m_grid.SelectedCells) { c.Selected = false; }
            int columnIdx = -1;     // user wants all columns

            // locate the column  user wants to search in
            if (comboFields.SelectedIndex != comboFields.Items.Count - 1)
            {
                foreach (DataGridViewColumn c in m_grid.Columns)
                {
                    // The first column whose header equals the selected text is taken, so two
                    // columns with the same header both resolve to the leftmost.
                    if (c.HeaderText.Equals(comboFields.SelectedItem))
                    {
                        column = c;
                        break;
                    }
                }
                columnIdx = column.Index;
            }
            try
            {   // actual match
                // The text is lowered once here, because matchCell lowercases only the cell value.
                // A regular expression keeps its case, since "\D" lowered would be "\d".
                string textToCompare = comboMethod.SelectedIndex == 2 ? textToFind : textToFind.ToLower();

                var select = comboMethod.SelectedIndex;

                // In one-column mode only that cell is selected; in all-columns mode every
                // matching cell of the row is selected and the row follows once.
                foreach (DataGridViewRow row in m_grid.Rows)
                {
                    bool found = false;
                    if (columnIdx >= 0) // specific collumn
                    {
                        found = matchCell(select, row, columnIdx, textToCompare);
                        if (found)
                        {
                            row.Cells[columnIdx].Selected = true;
                            row.Selected = true;
                        }
                    }
                    else
                    {
                        foreach (DataGridViewColumn col in m_grid.Columns)
                        {
                            if (matchCell(select, row, col.Index, textToCompare))
                            {
                                found = true;
                                row.Cells[col.Index].Selected = true;
                            }
                        }
                        if (found)
                        {
                            row.Selected = true;
                        }
                    }
                }

                if (m_grid.SelectedRows.Count == 0)
                {
                    labelMatch.Visible = true;
                    setNavigationVisibilty(false);
                    return;
                }
                labelMatch.Visible = false;
                setNavigationVisibilty(true);

                labelCnt.Text = "( " + m_grid.SelectedRows.Count.ToString() + "x )";
                m_currentIndex = m_grid.SelectedRows.Count - 1;
                m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
            }
            catch (Exception x)
            {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Error in searching", x);
            }
        }
        #endregion

        /// <summary>
        /// Fills the column combo with the grid's headers in column order and appends
        /// "&lt;ANYWHERE&gt;" last, then preselects the first column.
        /// </summary>
        private void setSearchColumns()
        {
            comboFields.Items.Clear();
            foreach (DataGridViewColumn col in m_grid.Columns)
            {
                comboFields.Items.Add(col.HeaderText);
            }
            comboFields.Items.Add("<ANYWHERE>");
            comboFields.SelectedIndex = 0;
        }
        #region mouse events forwarders
        /// <summary>
        /// The designer binds the form's mouse events to these three handlers, which pass each
        /// event on unchanged to the FormFloatingDialog handlers.
        /// </summary>
        private void FormSearch_MouseDown(object sender, MouseEventArgs e)
        {
            base.FormFloatingDialog_MouseDown(sender, e);
        }

        private void FormSearch_MouseMove(object sender, MouseEventArgs e)
        {
            base.FormFloatingDialog_MouseMove(sender, e);
        }

        private void FormSearch_MouseUp(object sender, MouseEventArgs e)
        {
            base.FormFloatingDialog_MouseUp(sender, e);
        }

        #endregion

        #region navigation controls

        /// <summary>
        /// Jumps to the first match: the highest SelectedRows index in a grid, rank 0 in a tree.
        /// The tab holding the searched control is brought forward first, so the scroll or
        /// selection is visible.
        /// </summary>
        private void buttonFirst_Click(object sender, EventArgs e)
        {
            if (null != m_grid)
            {
                ensureTabVisible(m_grid);
                // The grid may have been reselected by the user since the search, so the current
                // selection is checked again here.
                if (m_grid.SelectedRows.Count == 0)
                {
                    FsB.BEEP();
                    return;
                }
                m_currentIndex = m_grid.SelectedRows.Count - 1;
                m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
            }
            else
            {
                ensureTabVisible(m_tree);
                m_currentIndex = 0;
                FsB.SelectHighlighted(m_tree, m_currentIndex);
            }
        }

        /// <summary>
        /// Steps back one match. In a grid that raises the SelectedRows index, in a tree it lowers
        /// the rank. At the end of the range it beeps and shows the same match again.
        /// </summary>
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            if (null != m_grid)
            {
                ensureTabVisible(m_grid);
                if (m_grid.SelectedRows.Count == 0)
                {
                    FsB.BEEP();
                    return;
                }
                if (m_currentIndex >= m_grid.SelectedRows.Count - 1)
                {
                    FsB.BEEP();
                }
                else
                {
                    ++m_currentIndex;
                }
                m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
            }
            else
            {
                ensureTabVisible(m_tree);
                if (m_currentIndex == 0)
                {
                    FsB.BEEP();
                }
                else
                {
                    --m_currentIndex;
                }
                FsB.SelectHighlighted(m_tree, m_currentIndex);
            }
        }

        /// <summary>
        /// Steps forward one match. In a grid that lowers the SelectedRows index toward 0, in a
        /// tree it raises the rank toward m_highlightedCntTree - 1, beeping at the limit.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (null != m_grid)
            {
                ensureTabVisible(m_grid);
                if (m_currentIndex == 0)
                {
                    FsB.BEEP();
                }
                else
                {
                    --m_currentIndex;
                }
                // Stops before indexing SelectedRows when the selection has shrunk below the
                // stored index, for example to no rows.
                if (m_grid.SelectedRows.Count <= m_currentIndex)
                {
                    FsB.BEEP();
                    return;
                }

                m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
            }
            else
            {
                ensureTabVisible(m_tree);
                if (m_currentIndex >= m_highlightedCntTree - 1)
                {
                    FsB.BEEP();
                }
                else
                {
                    ++m_currentIndex;
                }
                FsB.SelectHighlighted(m_tree, m_currentIndex);
            }
        }

        /// <summary>
        /// Jumps to the last match: SelectedRows index 0 in a grid, rank m_highlightedCntTree - 1
        /// in a tree.
        /// </summary>
        private void buttonLast_Click(object sender, EventArgs e)
        {
            if (null != m_grid)
            {
                ensureTabVisible(m_grid);
                m_currentIndex = 0;
                if (m_grid.SelectedRows.Count <= m_currentIndex)
                {
                    FsB.BEEP();
                    return;
                }
                m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
            }
            else
            {
                ensureTabVisible(m_tree);
                m_currentIndex = m_highlightedCntTree - 1;
                FsB.SelectHighlighted(m_tree, m_currentIndex);
            }
        }

        #endregion

        /// <summary>
        /// Walks up the parent chain until a type derived from Form, and selects every TabPage on
        /// the way in its TabControl, so nested tabs open from the inside outward. The chain is
        /// expected to reach such a form, because Parent is read at each step.
        /// </summary>
        private void ensureTabVisible(Control searchedControl)
        {
            var parent = searchedControl.Parent;
            Type ptype = parent.GetType();
            while (!ptype.IsSubclassOf(typeof(Form)))
            {
                if (ptype == typeof(TabPage) && parent != (parent.Parent as TabControl).SelectedTab)
                {
                    (parent.Parent as TabControl).SelectedTab = parent as TabPage;
                }
                parent = parent.Parent;
                ptype = parent.GetType();
            }
        }

        /// <summary>
        /// Builds the dialog for its mode. Browse-only needs a tree with highlighted nodes; it
        /// selects the first one and hides every search input. The normal path restores the
        /// history, sets defaults, saves the text methods and then sets up the grid column picker
        /// or the tree filters.
        /// </summary>
        private void FormSearch_Load(object sender, EventArgs e)
        {
            base.FormFloatingDialog_Load(sender, e);
            if (BrowseOnly)
            {
                if (null == m_tree || 0 == FsB.HighlightedCount(m_tree))
                {
                    FsB.INFORM("Internal error - attempting to browse without a Tree View or with nothing highlighted!");
                    this.Close();
                }
                // The tree of a browse-only dialog already holds its highlights, so no search
                // runs; counting and selecting start from rank 0 directly.
                pictureBox1.Image = (Image)global::SoaGui.Properties.Resources.ResourceManager.GetObject("application-24x45");
                m_highlightedCntTree = FsB.HighlightedCount(m_tree);
                m_currentIndex = 0;
                labelCnt.Text = "( " + m_highlightedCntTree.ToString() + "x )";
                FsB.SelectHighlighted(m_tree, m_currentIndex);
                setNavigationVisibilty(true);
                comboInput.Visible = false;
                labelBrowse.Visible = true;
                // The browse text takes the place of the hidden input box.
                labelBrowse.Location = comboInput.Location;
                comboMethod.Visible = false;
                comboPercentage.Visible = false;
                labelField.Visible = false;
                buttonSearch.Visible = false;
                labelField.Visible = false;
                labelMethod.Visible = false;
                labelMatch.Visible = false;
                buttonDone.Text = "Close";
                return;
            }

            if (c_previous.Count > 0)
            {
                comboInput.Items.AddRange(c_previous.ToArray());
            }
            // Index 1 is wildcards; comboPercentage index 0 is "> 90%", so a later fuzzy search
            // starts at threshold 10.
            comboMethod.SelectedIndex = 1;      // reasonable default
            comboPercentage.SelectedIndex = 0;
            labelField.Visible = true;
            labelMatch.Visible = false;

            setNavigationVisibilty(false);

            // This must run while comboMethod still holds the designer's four text methods, before
            // a drop can replace them in entityMatchDisplay; stringMatchDisplay restores from this
            // copy.
            grabStringSearchMethods();

            if (null != m_grid)
            {
                if (m_grid.Rows.Count == 0)
                {
                    MessageBox.Show("The grid is empty!");
                    this.Close();
                }
                setSearchColumns();
                comboFields.Visible = null != m_grid;
            }
            else if (null != m_tree)
            {
                if (m_tree.Nodes.Count == 0)
                {
                    MessageBox.Show("The tree is empty!");
                    this.Close();
                }
                getTreeInfo();
                // Places the panel so that comboProperties lands where comboFields would be. With
                // the designer values, comboFields (96,104) minus comboProperties (7,15) gives the
                // panel (89,89), and the combo inside ends up at (96,104).
                panelTree.Location = new System.Drawing.Point(comboFields.Left - comboProperties.Left, comboFields.Top - comboProperties.Top);
                panelTree.Visible = true;
                comboProperties.Visible = true;
                comboTypes.Items.Clear();
                comboTypes.Items.Add("<ANY TYPE>");
                foreach (var typeName in m_treeTypeNames)
                {
                    comboTypes.Items.Add(typeName);
                }
                comboProperties.SelectedIndex = 0;
                comboTypes.SelectedIndex = 0;
                // Only "<ANY TYPE>" means no node carries an entity tag, so property search is
                // disabled and index 0, displayed text, stays.
                if (comboTypes.Items.Count == 1)
                {
                    MessageBox.Show("No entities referenced. Searching only in the displayed text");
                    comboProperties.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows or hides the four navigation buttons and the counter together; they are visible
        /// only while there is a result to step through.
        /// </summary>
        private void setNavigationVisibilty(bool visibilty)
        {
            buttonFirst.Visible = visibilty;
            buttonLast.Visible = visibilty;
            buttonPrev.Visible = visibilty;
            buttonNext.Visible = visibilty;
            labelCnt.Visible = visibilty;
        }

        #region search button - trigger the search
        /// <summary>
        /// Text mode needs non-blank input, which is stored at the top of the history when new. The
        /// search then runs in the mode m_entityToFind selects; in entity mode method index 0 means
        /// an exact search.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (m_entityToFind == null)
            {
                // dealing with string
                if (string.IsNullOrWhiteSpace(comboInput.Text))
                {
                    FsB.INFORM("You need to enter a text to search for!", null, this);
                    return;
                }
                if (!comboInput.Items.Contains(comboInput.Text))
                {
                    // The handler is detached so that inserting and reselecting the text does not
                    // run ComboInput_TextChanged.
                    comboInput.TextChanged -= ComboInput_TextChanged;
                    comboInput.Items.Insert(0, comboInput.Text);
                    comboInput.SelectedIndex = 0;
                    comboInput.TextChanged += ComboInput_TextChanged;
                }

            }

            if (null != m_entityToFind)
            {
                if (null != m_grid)
                {
                    searchInGrid(comboMethod.SelectedIndex == 0);
                }
                else
                {
                    searchIntree(comboMethod.SelectedIndex == 0);
                }
            }
            else
            {
                if (null != m_grid)
                {
                    searchInGrid(comboInput.Text);
                }
                else
                {
                    searchIntree(comboInput.Text);
                }
            }
        }
        #endregion

        /// <summary>
        /// Saves the whole input history, including entries restored at load, into the static list
        /// before closing, then hands focus back to the owner form.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            var formParent = Owner;
            c_previous.Clear();
            foreach (var item in comboInput.Items)
            {
                c_previous.Add(item as string);
            }
            this.Close();
            if (null != formParent) formParent.Activate();
        }

        #region events and initialization
        /// <summary>
        /// The threshold picker is shown only for fuzzy matching. In entity mode comboMethod has at
        /// most two items, so it stays hidden.
        /// </summary>
        private void comboMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboPercentage.Visible = comboMethod.SelectedIndex == 3;
        }

        /// <summary>
        /// The type filter appears only for entity properties (index 1 to 3); displayed-text search
        /// at index 0 ignores types.
        /// </summary>
        private void comboProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelEntity.Visible = comboProperties.SelectedIndex != 0;
            comboTypes.Visible = comboProperties.SelectedIndex != 0;
        }

        /// <summary>
        /// Accepts a dragged TreeNode or any data for which FsB.GetDraggedSoaEntity returns a type
        /// other than object, the value used here for no entity.
        /// </summary>
        private void FormSearch_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)) ||
                FsB.GetDraggedSoaEntity(e) != typeof(object))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Switches to entity mode and searches at once. A tree node gives its Tag; other data is
        /// read as the type FsB reports. A dropped link is replaced by its consumer, so links are
        /// looked up through their consuming entity.
        /// </summary>
        private void FormSearch_DragDrop(object sender, DragEventArgs e)
        {
            SoaEntity entity = null;
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
            {
                var tn = e.Data.GetData(typeof(System.Windows.Forms.TreeNode)) as TreeNode;
                entity = tn.Tag as SoaEntity;
            }
            else
            {
                Type entityType = FsB.GetDraggedSoaEntity(e);
                if (entityType != typeof(object))
                {
                    entity = e.Data.GetData(entityType) as SoaEntity;
                }
            }

            if (null == entity)
            {
                FsB.INFORM("Object you have dropped cannot be searched for");
                return;
            }
            m_entityToFind = entity.GetType() == typeof(LinkEntity) ? (entity as LinkEntity).Consumer : entity;

            // The display is rebuilt before the search, because it resets comboMethod to index 0,
            // which makes the first search exact.
            entityMatchDisplay();
            if (null != m_grid)
            {
                searchInGrid(comboMethod.SelectedIndex == 0);
            }
            else
            {
                searchIntree(comboMethod.SelectedIndex == 0);
            }
        }

        /// <summary>
        /// Entity mode offers "This ..." alone for virtual entities and for entities that are
        /// neither service nor application, and "ONLY this ..." plus "All offsprings ..." for the
        /// others. Index 1, the second choice, turns on the matchEntity relations.
        /// </summary>
        private void entityMatchDisplay()
        {
            this.BackColor = Color.LightBlue;
            panelTree.BackColor = Color.LightBlue;
            comboMethod.Items.Clear();
            if ((m_entityToFind.EntityRealm == Realm.Virtual ||
                (!m_entityToFind.IsService && !m_entityToFind.IsApplication)))
            {
                comboMethod.Items.Add("This " + m_entityToFind.EntityClassName);
            }
            else
            {
                comboMethod.Items.Add("ONLY this " + m_entityToFind.EntityClassOriginName);
                comboMethod.Items.Add("All offsprings of the originating " + m_entityToFind.EntityClassOriginName);
            }
            comboMethod.SelectedIndex = 0;

            // The entity's name is written into the input with the handler detached; otherwise
            // ComboInput_TextChanged would drop straight back to text mode.
            comboInput.TextChanged -= ComboInput_TextChanged;
            comboInput.Text = m_entityToFind.VerboseName;
            comboInput.TextChanged += ComboInput_TextChanged;

            labelField.Visible = false;
            comboFields.Visible = false;
            comboProperties.Visible = false;
            labelEntity.Visible = false;
            comboTypes.Visible = false;
        }

        /// <summary>
        /// Restores text mode: the saved four methods return with wildcards preselected, the field
        /// and property pickers reappear, and navigation hides until a new search.
        /// </summary>
        private void stringMatchDisplay()
        {
            this.BackColor = Color.LightSteelBlue;
            panelTree.BackColor = Color.LightSteelBlue;
            buttonSearch.Enabled = true;
            setNavigationVisibilty(false);
            comboMethod.Items.Clear();
            foreach (string m in m_stringSearchMethods)
            {
                comboMethod.Items.Add(m);
            }
            comboMethod.SelectedIndex = 1;  // reasonably default - wild cards

            labelField.Visible = true;
            comboFields.Visible = true;
            comboProperties.Visible = true;
            comboProperties.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies comboMethod's current items; called at load, while they are still the text
        /// methods.
        /// </summary>
        private void grabStringSearchMethods()
        {
            m_stringSearchMethods.Clear();
            foreach (var m in comboMethod.Items)
            {
                m_stringSearchMethods.Add(m as string);
            }
        }

        /// <summary>
        /// Any edit of the input while an entity is loaded leaves entity mode. The display is
        /// switched first and m_entityToFind cleared after.
        /// </summary>
        private void ComboInput_TextChanged(object sender, EventArgs e)
        {
            if (null == m_entityToFind) { return; }     // text mode already: the chosen mode stays
            stringMatchDisplay();
            m_entityToFind = null;
        }

        /// <summary>
        /// Browse-only mode moves focus to the tree, so the node selected at load is visible as
        /// selected.
        /// </summary>
        private void FormSearch_Shown(object sender, EventArgs e)
        {
            this.SetTimerForOwner();
            if (BrowseOnly)
            {
                m_tree.Focus();
            }
        }
        #endregion
    }
}

using SoaScapeLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace SoaGui
{
	[System.Runtime.Versioning.SupportedOSPlatform("windows")] public partial class FormSearch : FormFloatingDialog
    {
        protected DataGridView m_grid;
        private int m_currentIndex;
        protected TreeView m_tree;
        private int m_highlightedCntTree;
        private List<string> m_treeTypeNames;
        private List<Type>   m_treeTypes;
        private SoaEntity m_entityToFind;
        private int m_maxDistance;
        private static List<string> c_previous = new List <string> ();
    //---〉
    #region externalInterface____________________________________________________________________________

    public bool BrowseOnly { get; private set; }
        public string BrowsingCaption { get; private set; }

    public Control BrowsedControl { get { if (m_tree is not null) return m_tree; return m_grid; } }

        //## lifecycle    -------------------------
  
        public FormSearch (Control whereToSearch, FormRoot owner) : base(whereToSearch, owner)
        {
            // Checked by exact type, so subclasses of TreeView or DataGridView fall into the error
            // branch.
            m_owner = owner;
            // determine the control being searched - tree, grid, or what
            if (whereToSearch.GetType () == typeof(TreeView))
                m_tree = whereToSearch as TreeView;
            else if (whereToSearch.GetType() == typeof(DataGridView))
                m_grid = whereToSearch as DataGridView;
            // bail out immediately if something else got displayed
            if (m_tree is null && m_grid is null)
            {
                // InitializeComponent is skipped on this path, so the form's controls are never
                // created.
                MessageBox.Show("Search is only possible in Grids and Tree Views (internal error)");
                return;
            }
            InitializeComponent();
        }

    /// <summary>
    /// Must be called before the form loads, since FormSearch_Load reads BrowseOnly to choose the
    /// browsing layout.
    /// </summary>
    public void SetForBrowsingOnly (string textToShow = "")
    {
        BrowseOnly = true;
        BrowsingCaption = textToShow;
        labelBrowse.Text = textToShow;
    }

    #endregion
    //---〉
    #region searching_methods____________________________________________________________

    List<string> m_stringSearchMethods = new ();

    // Grid handling   -------------------------
    //NB: in case tree searching, the searched control is the Nodes collection within a TreeView
    private string wildCardToRegex(string textToFind)
    {
        // Only "*" is translated; every other character, regex metacharacters included, stands
        // for itself, and the pattern is unanchored, so "ab*" also matches inside "xabc".
        return Regex.Escape(textToFind).Replace("\\*", ".*");
    }

    // test whether the given entity matches the entity being searched for (or is related to it)
    private bool matchEntity(SoaEntity tagEntity)
    {
        if (tagEntity is null)
            return false;
        // Precondition: m_entityToFind is not null; only the tag may be null.
        var searchType = this.m_entityToFind.GetType();
        var targetType = tagEntity.GetType();
        if (searchType == typeof(ApplEntity))
        {
            var searchedAppl = m_entityToFind as ApplEntity;
            if (targetType == typeof(ApplEntity))
            {
                if (searchedAppl.Application == (tagEntity as ApplEntity).Application)
                    return true;
            }
            else if (targetType == typeof(HostEntity) && searchedAppl.EntityRealm == Realm.HARDWARE)        // search for offspring hosting/processors
            {
                if ((tagEntity as HostEntity).Applications.Contains(searchedAppl))
                    return true;
            }
            else if (targetType == typeof(LinkEntity))
            {
                if ((tagEntity as LinkEntity).Consumer.Application == searchedAppl.Application)
                    return true;
                return false;
            }
            else if (targetType == typeof(AdministratorEntity))
            {
                if ((tagEntity as AdministratorEntity).ManagedApplications.Contains(searchedAppl.Application))
                    return true;
                return false;
            }
        }

        else if (searchType == typeof(HostEntity))
        {
            // Host and address searches compare only against entities of the hardware realm;
            // anything else never matches.
            if (tagEntity.EntityRealm != Realm.HARDWARE) return false;
            if (targetType == typeof(ApplEntity))
            {
                if ((tagEntity as ApplEntity).Host == m_entityToFind)
                    return true;
                return false;
            }
            else if (targetType == typeof(LinkEntity))
            {
                if ((tagEntity as LinkEntity).Consumer.Host == m_entityToFind)
                    return true;
                return false;
            }
            else if (targetType == typeof(AddressEntity))
            {
                if ((tagEntity as AddressEntity).Host == m_entityToFind)
                    return true;
                return false;
            }            
        }

        else if (searchType == typeof(AddressEntity))
        {
            if (tagEntity.EntityRealm != Realm.HARDWARE) return false;
            var host = (m_entityToFind as AddressEntity).Host;
            if (host is null) return false;
            if (targetType == typeof(HostEntity))
            {
                return tagEntity == host;
            }
            else if (targetType == typeof(ApplEntity))
            {
                if ((tagEntity as ApplEntity).Host == host)
                    return true;
                return false;
            }
            else if (targetType == typeof(LinkEntity))
            {
                if ((tagEntity as LinkEntity).Consumer.Host == host)
                    return true;
                return false;
            }
        }

        else if (typeof(EndpointEntity).IsAssignableFrom(searchType))
        {
            if (tagEntity == this.m_entityToFind)
                return true;
            if (searchType == typeof(EndpointDB))
                return ((EndpointDB)m_entityToFind).AttachedEndpointRegistry == tagEntity;
            else if (searchType == typeof(EndpointRegistry))
                return ((EndpointRegistry)m_entityToFind).AttachedEndpointDB == tagEntity;            
        }

        return false;
    }

    private void searchEntityInTree ()
    {
        // set all highlights OFF 
        FsB.ClearHighlight(m_tree);
        m_highlightedCntTree = 0;
        // go through the tree 
        foreach (TreeNode node in m_tree.Nodes)
            traverseChildNodes(node, true);                // search the node and children for the match of the searched entity 
        // process the result .... 
        m_highlightedCntTree = FsB.HighlightedCount(m_tree);
        if (m_highlightedCntTree == 0)
        {
            labelMatch.Visible = true;
            panelNavigation.Visible = false;
            return;                                     // abort display of  search results
        }
        //  displayint the navigation dialog and searching results 
        labelMatch.Visible = false;
        panelNavigation.Visible = true;
        m_currentIndex = 0;
        labelCnt.Text = "( " + m_highlightedCntTree.ToString() + "x )";
        FsB.SelectHighlighted(m_tree, m_currentIndex);
    }

    private void traverseChildNodes(TreeNode node, bool entityMatch)
    {
        // search for matching the text within the node
        if (findInNode(node, entityMatch))
            FsB.HightlightNode(node, false);
        // search all the subnodes of the node
        foreach (TreeNode node1 in node.Nodes)
            traverseChildNodes(node1, entityMatch);
    }

    private bool findInNode(TreeNode node, bool entityMatch)
    {
        if (node.Tag is null)
            return false;
        if (entityMatch)
        {
            // The dropped entity itself matches by reference; relations are checked only after
            // that.
            if (node.Tag == m_entityToFind)
                return true;
            // full scan down the dependency hirarchy (looking for links exposed e.g. on application node)
            if (m_entityToFind.IsApplication && node.Tag.GetType() == typeof(LinkEntity))
                if ((node.Tag as LinkEntity).Consumer == m_entityToFind)
                    return true;
            SoaEntity nodeEntity = node.Tag as SoaEntity;
            return matchEntity(nodeEntity);
        }
        return false;
    }

    private void searchIntree (string textToFind)
    {
        // set all highlights OFF 
        FsB.ClearHighlight(m_tree);
        m_highlightedCntTree = 0;
        // get the maximum distance for searching, in percent of the longer text ("> 90%": 10)
        if (comboMethod.SelectedIndex == 3)
            m_maxDistance = (comboPercentage.SelectedIndex + 1) * 10;
        // go through the tree
        foreach (TreeNode node in m_tree.Nodes)
        {
            // comboMethod's index doubles as the action index here, so -1 is reserved for type
            // collection and must never be a valid method index.
            traverseChildNodes(node, comboMethod.SelectedIndex, out bool abort, textToFind, comboTypes.SelectedIndex, comboProperties.SelectedIndex);
            if (abort)
            {
                FsB.INFORM("Search aborted due to error", null, this);
                break;
            }
        }

        // process the result .... 
        m_highlightedCntTree = FsB.HighlightedCount(m_tree);
        if (m_highlightedCntTree == 0)
        {
            labelMatch.Visible = true;
            panelNavigation.Visible = false;
            return;                                     // abort display of  search results
        }
        //  displayint the navigation dialog and searching results 
        labelMatch.Visible = false;
        panelNavigation.Visible = true;
        m_currentIndex = 0;
        labelCnt.Text = "( " + m_highlightedCntTree.ToString() + "x )";
        FsB.SelectHighlighted(m_tree, m_currentIndex);
        return;
    }

    private void getTreeInfo()
    {
        m_treeTypeNames = new List<string>();
        m_treeTypes = new List<Type>();
        foreach (TreeNode node in m_tree.Nodes)
        {
            traverseChildNodes(node,-1,out bool abort);
            if (abort)
            {
                FsB.INFORM("Search aborted due to error", null, this);
                return;
            }
        }
    }

    private void traverseChildNodes(TreeNode node, int actionIndex, out bool abort, string textToFind="", int typeSwitch=0, int propertySwitch=0)
    {
        abort = false;
        // A negative action collects node tag types for the type filter instead of matching text.
        if (actionIndex < 0)
            getNodeTagType(node);
        else
            // search for matching the text within the node
            findInNode(node, textToFind, actionIndex, typeSwitch,  propertySwitch, out abort);
        if (abort)
            return;
        // search all the subnodes of the node
        foreach (TreeNode node1 in node.Nodes)
        {
            // The abort flag is passed up unreported; the caller's loop tells the user once.
            traverseChildNodes(node1, actionIndex, out abort, textToFind, typeSwitch, propertySwitch);
            if (abort)
                return;
        }
    }

    private void findInNode(TreeNode node, string textToFind, int actionIndex, int typeSwitch, int propertySwitch, out bool abort)
    {
        abort = false;
        // handle the simple case of match possible only with the label
        if (propertySwitch == 0)
        {
            treeSelectIfMatch(node.Text, actionIndex, textToFind, node, out abort);
            return;
        }
        // handle the case of matching with the naming
        else if (node.Tag is null)
            return;
        // only relevant nodes matching the <type of entity> are searched
        var typeIdx = typeSwitch - 1;
        // typeSwitch 0 is "<ANY TYPE>"; other indices are shifted by one because comboTypes lists
        // that entry first, followed by m_treeTypes in the same order.
        if (typeSwitch != 0 && node.Tag.GetType() != m_treeTypes[typeIdx])
            return;
        // A tag that is no Entity (a group node's role or type) has no name or description.
        var entity = node.Tag as Entity;
        if (entity is null)
            return;
        switch (propertySwitch)
        {
            case 1:     // match name/description
                // The description is tried only when the name did not match (nor failed), so a
                // node is highlighted at most once per pass.
                if (treeSelectIfMatch(entity.Name, actionIndex, textToFind,  node, out abort) == false && abort == false)
                    treeSelectIfMatch(entity.Description, actionIndex, textToFind, node, out abort);
                return;
            case 2:     // match name
                treeSelectIfMatch(entity.Name, actionIndex, textToFind, node, out abort);
                return;
            case 3:     // match Description
                treeSelectIfMatch(entity.Description, actionIndex, textToFind, node, out abort);
                return;
        }
    }

    private bool treeSelectIfMatch (string value, int actionIndex, string textToFind, TreeNode node, out bool abort)
    {
        abort = false;
        // an entity without a description (or name) has nothing to match
        if (value is null)
            return false;
        try
        {
            switch (actionIndex)
            {
                case 0: // EXACT match
                    if (!value.Equals(textToFind))
                        return false;
                    break;
                case 1: // USING SIMPLE WILD CARDS
                    var regexStr = wildCardToRegex(textToFind);
                    if (!Regex.IsMatch(value, regexStr, RegexOptions.IgnoreCase))
                        return false;
                    break;
                case 2: // USING REGULAR EXPRESSION
                    if (!Regex.IsMatch(value, textToFind, RegexOptions.IgnoreCase))
                        return false;
                    break;
                case 3: // BY FUZZY MATCHING
                    // m_maxDistance is a percentage of the longer text: "> 90%" alike allows
                    // fewer than 10 edits per 100 characters, so empty labels never match.
                    if (UtilString.LevenshteinDistance(value, textToFind) * 100 >= m_maxDistance * Math.Max(value.Length, textToFind.Length))
                        return false;
                    break;
                default:
                    return false;
            }
        }
        catch (Exception ex)
        {
            OutputLog.PROCESS_EXCEPTION_NOTIFY("Internal error in serach", ex);
            abort = true;
            return false;
        }
        // handle the match found
        FsB.HightlightNode(node, false);
        return true;
    }

    private void getNodeTagType(TreeNode node)
    {
        if (node.Tag is null) return;
        Type type = node.Tag.GetType();
        // Only strict subclasses of SoaEntity are collected; each type is added once, in
        // first-seen order, in step with m_treeTypeNames.
        if (type.IsSubclassOf(typeof(SoaEntity)) == false) return;
        if (m_treeTypes.Contains(type))
            return;
        m_treeTypes.Add(type);
        if (type == typeof(ApplEntity))
            m_treeTypeNames.Add("Applications"); 
        else
            m_treeTypeNames.Add((node.Tag as SoaEntity).EntityClassName);
    }

    // search within grid for a match of the given entity - with exactMatch only the equal entity is found
    private void searchInGrid(bool exactMatch = false)
    {
        labelMatch.Visible = false;
        foreach (DataGridViewRow row in m_grid.SelectedRows)
            row.Selected = false;
        foreach (DataGridViewCell cell in m_grid.SelectedCells)
            cell.Selected = false;
        // txtIndex stays -1 here, so entity search always scans every column's cell tags.
        int txtIndex = -1;
        // go through the grid 
        try
        {
            SoaEntity gridEntity = null;
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                if (row.Tag is null)
                    continue;
                gridEntity = row.Tag as SoaEntity;
                if (gridEntity is null)
                    continue;
                // The exactMatch argument comes from comboMethod index 0, which in entity mode is
                // the "This"/"ONLY this" entry, so index 1 ("All offsprings") enables related
                // matching.
                if (gridEntity == m_entityToFind || (exactMatch==false && matchEntity(gridEntity)))
                    row.Selected = true;                                    // row itself has been found to match 
                else if (txtIndex >= 0)
                {
                    gridEntity = row.Cells[txtIndex].Tag as SoaEntity;
                    if (gridEntity == m_entityToFind || (exactMatch == false && matchEntity(gridEntity)))
                        row.Selected = true;                                // cell marked to search for matches have been found to match
                }
                else
                    foreach (DataGridViewColumn col in m_grid.Columns)
                    {
                        // in case searching in all columns mode, we test each column's text cell content
                        var value = row.Cells[col.Index].Tag;
                        if (value is not null)
                        {
                            gridEntity = value as SoaEntity;
                            if (gridEntity == m_entityToFind || (exactMatch == false && matchEntity(gridEntity)))
                                row.Selected = true;                            // some tested cell content has been found to match
                        }
                    }
            }
            // process the result .... 
            if (m_grid.SelectedRows.Count==0)
            {
                labelMatch.Visible = true;
                panelNavigation.Visible = false;
                return;                                     // abort display of  search results
            }
            labelMatch.Visible = false;
            panelNavigation.Visible = true;
            labelCnt.Text = "( " + m_grid.SelectedRows.Count.ToString() + "x )";
            // Grid navigation runs backwards: the index starts at the last entry of SelectedRows,
            // and "First" returns to that end while "Next" counts down towards 0. Keep
            // buttonFirst/Prev/Next/Last consistent with this ordering.
            m_currentIndex = m_grid.SelectedRows.Count-1;
            m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
        }
        catch (Exception ex)
        {
            OutputLog.PROCESS_EXCEPTION_NOTIFY("Error in searching", ex);
        }
    }

    // this performs the matching ... match of cell with the given text using the selected matching method 
    // caller: searchinGrid() (so this applies only to GRIDS!)
    private bool matchCell(int methodIdx, DataGridViewRow row, int colIndex, string textToCompare)
    {
        if (row.Cells[colIndex].Value is null) return false;
        // The cell text is lowered here and the search text is lowered by the caller, so EXACT
        // matching is case-insensitive in grids but case-sensitive in trees.
        string textIn = row.Cells[colIndex].Value.ToString().ToLower();

        switch (methodIdx)
        {
            case 0:     // EXACT match
                return textIn.Equals(textToCompare);
            case 1:     // USING SIMPLE WILD CARDS
                string pattern = wildCardToRegex(textToCompare);
                return Regex.IsMatch(textIn, pattern, RegexOptions.IgnoreCase);
            case 2:     // USING REGULAR EXPRESSION
                return Regex.IsMatch(textIn, textToCompare, RegexOptions.IgnoreCase);
            case 3:     // BY FUZZY MATCHING
                if (string.IsNullOrWhiteSpace(textIn))
                    return false;
                // the distance may reach less than m_maxDistance percent of the longer text
                var dist = UtilString.LevenshteinDistance(textIn, textToCompare);
                return dist * 100 < this.m_maxDistance * Math.Max(textIn.Length, textToCompare.Length);
            default:
                return true;
        }
    }

    // handle the text search    
    private void searchInGrid (string textToFind)
    {
        if (comboFields.SelectedIndex < 0)
        {
            MessageBox.Show("Select a column first!");
            return;
        }
        // get the maximum distance for searching, in percent of the longer text ("> 90%": 10)
        if (comboMethod.SelectedIndex == 3)
            m_maxDistance = (comboPercentage.SelectedIndex + 1) * 10;
        // proceed with rest of processing
        DataGridViewColumn col = null;
        labelMatch.Visible = false;
        foreach (DataGridViewRow row in m_grid.SelectedRows)
            row.Selected = false;
        foreach (DataGridViewCell cell in m_grid.SelectedCells)
            cell.Selected = false;
        int txtIndex = -1;
        // find selected for search column's index
        if (comboFields.SelectedIndex != (comboFields.Items.Count - 1))                   // process only if search is not done for all the columns (find index for when not all the columns have to be searched)
        {
            foreach (DataGridViewColumn column in m_grid.Columns)
            {
                if (column.HeaderText.Equals(this.comboFields.SelectedItem))
                {
                    col = column;
                    break;
                }
            }
            // col stays null if no header equals the selected text, so this line throws outside
            // the try below.
            txtIndex = col.Index;
        }
        // go through the grid 
        try
        {
            // a regular expression keeps its case: "\D" lowered would be "\d"
            string textToCompare = comboMethod.SelectedIndex == 2 ? textToFind : textToFind.ToLower();
            int searchType = comboMethod.SelectedIndex;
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                if (txtIndex >= 0)
                {
                    if (matchCell(searchType, row, txtIndex, textToCompare))
                    {
                        row.Cells[txtIndex].Selected = true;
                        row.Selected = true;
                    }
                }
                else
                {
                    bool matched = false;
                    foreach (DataGridViewColumn c in m_grid.Columns)
                        if (matchCell(searchType, row, c.Index, textToCompare))
                        {
                            matched = true;
                            row.Cells[c.Index].Selected = true;
                        }
                    if (matched) row.Selected = true;
                }
            }

            if (m_grid.SelectedRows.Count == 0)
            {
                labelMatch.Visible = true;
                panelNavigation.Visible = false;
                return;                                     // abort display of  search results
            }
            labelMatch.Visible = false;
            panelNavigation.Visible = true;
            labelCnt.Text = "( " + m_grid.SelectedRows.Count.ToString() + "x )";
            m_currentIndex = m_grid.SelectedRows.Count-1;
            m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
        }
        catch (Exception ex)
        {
            OutputLog.PROCESS_EXCEPTION_NOTIFY("Error in searching", ex);
        }
    }

    private void setSearchColumns()
    {
        this.comboFields.Items.Clear();
        foreach (DataGridViewColumn col in m_grid.Columns)
            comboFields.Items.Add(col.HeaderText);
        comboFields.Items.Add("<ANYWHERE>");
        comboFields.SelectedIndex = 0;
    }

    #endregion
    //---〉
    #region events_processing_________________________________________________________________

    private void FormSearch_MouseDown(object sender, MouseEventArgs e)
    {
        FormFloatingDialog_MouseDown(sender, e);
    }

    private void FormSearch_MouseMove(object sender, MouseEventArgs e)
    {
        FormFloatingDialog_MouseMove(sender, e);
    }

    private void FormSearch_MouseUp(object sender, MouseEventArgs e)
    {
        FormFloatingDialog_MouseUp(sender, e);
    }

    private void buttonFirst_Click(object sender, EventArgs e)
    {
        if (m_grid is not null)
        {
            ensureTabVisible(m_grid);
            // this search have passed with zero returned matches - beep and return
            if (m_grid.SelectedRows.Count==0)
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
            FsB.SelectHighlighted(m_tree,m_currentIndex);           
        }
    }

    private void buttonPrev_Click(object sender, EventArgs e)
    {
        if (m_grid is not null)
        {
            ensureTabVisible(m_grid);
            // this search have passed with zero returned matches - beep and return
            if (m_grid.SelectedRows.Count==0)
            {
                FsB.BEEP();
                return;
            }
            // The grid "Prev" counts up towards SelectedRows.Count-1, the opposite of the tree
            // where "Prev" counts down.
            if (m_currentIndex >= (m_grid.SelectedRows.Count - 1))
                FsB.BEEP();
            else
                m_currentIndex += 1;
            m_grid.FirstDisplayedScrollingRowIndex = m_grid.SelectedRows[m_currentIndex].Index;
        }
        else
        {
            ensureTabVisible(m_tree);
            if (m_currentIndex == 0)
                FsB.BEEP();
            else
                m_currentIndex -= 1;
            FsB.SelectHighlighted(m_tree,m_currentIndex);           
        }
    }

    private void buttonNext_Click(object sender, EventArgs e)
    {
        if (m_grid is not null)
        {
            ensureTabVisible(m_grid);
            // The grid "Next" counts down (see the search), so at index 0 the end is reached and
            // the view stays on the current row after the beep.
            if (m_currentIndex == 0)
                FsB.BEEP();
            else
                m_currentIndex -= 1;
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
            if (m_currentIndex >= (m_highlightedCntTree-1))
                FsB.BEEP();
            else
                m_currentIndex += 1;
            FsB.SelectHighlighted(m_tree,m_currentIndex);           
        }
    }

    private void buttonLast_Click(object sender, EventArgs e)
    {
        if (m_grid is not null)
        {
            ensureTabVisible(m_grid);
            // The grid "Last" is index 0 because the grid walk starts at the top of SelectedRows
            // (see the search).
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
            // With zero highlighted nodes this gives -1; only the tree branch relies on the prior
            // search having highlighted something.
            m_currentIndex = m_highlightedCntTree - 1;
            FsB.SelectHighlighted(m_tree,m_currentIndex);
        }
    }

    private void ensureTabVisible (Control searchedControl)
    {
        // ascend controls within the searched tab to the tab page in the tab control 
        Control ctrl = searchedControl.Parent;
        Type ctrltype = ctrl.GetType();
        while (ctrltype.IsSubclassOf(typeof(Form)) == false)
        {
            // Each enclosing TabPage on the way up is selected, so nested tabs all become visible;
            // the loop ends only at a Form, so the control must sit inside one.
            if (ctrltype == typeof(TabPage) && ctrl != (ctrl.Parent as TabControl).SelectedTab)
                (ctrl.Parent as TabControl).SelectedTab = ctrl as TabPage;
            // move to the parent in the containment structure
            ctrl = ctrl.Parent;
            ctrltype = ctrl.GetType();
        }
    }

    private void FormSearch_Load(object sender, EventArgs e)
    {
        FormFloatingDialog_Load(sender, e);

        // set up elements in case we are launched as browser of Tree View's selection
        if (BrowseOnly)
        {
            // Browsing needs highlights set by the caller; the count is read again below for
            // navigation.
            if (m_tree is null || FsB.HighlightedCount(m_tree) == 0)
            {
                FsB.INFORM ("Internal error - attempting to browse without a Tree View or with nothing highlighted!",null,null);
                Close(); return;
            }
            pictureBox1.Image = (Image)SoaGui.Properties.Resources.ResourceManager.GetObject("application-24x45");
            m_highlightedCntTree = FsB.HighlightedCount(m_tree);
            m_currentIndex = 0;
            labelCnt.Text = "( " + m_highlightedCntTree.ToString() + "x )";
            FsB.SelectHighlighted(m_tree,m_currentIndex);
            panelNavigation.Visible = true;
            comboInput.Visible = false;
            labelBrowse.Visible = true;
            labelBrowse.Location = comboInput.Location;
            comboMethod.Visible = labelField.Visible = buttonSearch.Visible = false;
            comboPercentage.Visible = false;
            labelField.Visible = false; labelMethod.Visible = false; labelMatch.Visible = false;
            buttonDone.Text = "Close";
            return;
        }

        // attach previous inputs to the drop down of combo inputs for searching strings
        if (c_previous.Count > 0)
                this.comboInput.Items.AddRange(c_previous.ToArray());
        // initilize
        comboMethod.SelectedIndex = 1;
        comboPercentage.SelectedIndex = 0;
        // process branch depending on the engine being launched
        labelField.Visible = true;      // (these items can be always set up since they are not displayed in case of tree)
        labelMatch.Visible = false;
        labelMatch.Location = panelNavigation.Location; 
        panelNavigation.Visible = false;
        // Must run before any entity drop replaces comboMethod's items, since stringMatchDisplay
        // restores the list from this cache.
        grabStringSearchMethods();
        if (m_grid is not null)
        {
            if (m_grid.Rows.Count == 0)
            {
                MessageBox.Show("The grid is empty!");
                // Close does not end this method, so setup below continues on the closing form.
                Close();
            }
            setSearchColumns();
            comboFields.Visible = m_grid is not null;
        }
        else if (m_tree is not null)
        {
            if (m_tree.Nodes.Count == 0)
            {
                MessageBox.Show("The tree is empty!");
                Close();
            }
            getTreeInfo();
            panelTree.Location = new Point(comboFields.Left - comboProperties.Left, comboFields.Top - comboProperties.Top);
            panelTree.Visible = true;
            comboProperties.Visible = true;
            comboTypes.Items.Clear();
            comboTypes.Items.Add("<ANY TYPE>");
            foreach (var item in m_treeTypeNames)
                comboTypes.Items.Add(item);
            comboProperties.SelectedIndex = 0;      // set to search in all
            comboTypes.SelectedIndex = 0;
            // Only "<ANY TYPE>" is listed when no node carries an entity.
            if (comboTypes.Items.Count == 1)
            {
                MessageBox.Show("No entities referenced. Searching only in the displayed text");
                comboProperties.Enabled = false;
            }
        }
    }

    private void buttonSearch_Click(object sender, EventArgs e)
    {
        // treat the case of no dropped entity being searched for
        if (m_entityToFind is null)
        {
            // a text to search for is required
            if (string.IsNullOrWhiteSpace(comboInput.Text))
            {
                FsB.INFORM ("You need to enter a text to search for!",null,this);
                return;
            }
            // add the string in the list of string search inputs (to allow for reuse without retyping)
            else if (comboInput.Items.Contains(comboInput.Text) == false)
            {
                // Same detaching as in entityMatchDisplay: inserting the item changes the text,
                // and the handler would otherwise reset the search mode.
                comboInput.TextChanged -= ComboInput_TextChanged;
                comboInput.Items.Insert (0, comboInput.Text);
                comboInput.SelectedIndex = 0;
                comboInput.TextChanged += ComboInput_TextChanged;
            }

        }
        // perform the search
        if (m_entityToFind is not null)
            if (m_grid is not null)
                searchInGrid (comboMethod.SelectedIndex==0);
            else
                searchEntityInTree ();
        else
            if (m_grid is not null)
                searchInGrid(comboInput.Text);
            else
                searchIntree(comboInput.Text);
    }

    private void buttonDone_Click(object sender, EventArgs e)
    {
        // Owner is captured before Close so it can still be activated afterwards.
        Form owner = Owner;
        // fill the drop down of previously searched string-based specs 
        c_previous.Clear();
        foreach (var item in this.comboInput.Items)
            c_previous.Add(item as string);
        // close the form and return the search focus
        Close();
        owner?.Activate();
    }

    // show the percentage selection only for fuzzy matching
    private void comboMethod_SelectedIndexChanged(object sender, EventArgs e)
    {
        comboPercentage.Visible = comboMethod.SelectedIndex == 3;
    }

    // search in Tree only
    private void comboProperties_SelectedIndexChanged(object sender, EventArgs e)
    {
        labelEntity.Visible = (comboProperties.SelectedIndex != 0);
        comboTypes.Visible = (comboProperties.SelectedIndex != 0);
    }

    private void FormSearch_DragEnter (object sender, DragEventArgs e)
    {
        // assure that only a tree node or SOA entity is considered draggable due to treatment in DragDrop function coming up next
        if (e.Data.GetDataPresent(typeof(TreeNode)) || FsB.GetDraggedSoaEntity(e) != typeof(object))
        {
            e.Effect = DragDropEffects.Link;
            return;
        }
        e.Effect = DragDropEffects.None;
    }

    private void FormSearch_DragDrop (object sender, DragEventArgs e)
    {
        SoaEntity searchedEntityInput = null;
        // treat msg from the tree view
        if (e.Data.GetDataPresent(typeof(TreeNode)))
            searchedEntityInput = (e.Data.GetData(typeof(TreeNode)) as TreeNode).Tag as SoaEntity;
        else
        {
            // treat msg from the Outpu Log
            Type draggedSoaEntity = FsB.GetDraggedSoaEntity(e);
            if (draggedSoaEntity != typeof(object))
                searchedEntityInput = e.Data.GetData(draggedSoaEntity) as SoaEntity;
        }
        // bail out immediately if something else got displayed
        if (searchedEntityInput is null)
        {
            FsB.INFORM("Object you have dropped cannot be searched for", null, null);
            return;
        }
        // A dropped link is replaced by its consumer, so searches start from the consuming
        // application rather than the link.
        m_entityToFind = searchedEntityInput.GetType() == typeof(LinkEntity) ? (searchedEntityInput as LinkEntity).Consumer : searchedEntityInput;
        entityMatchDisplay();
        if (m_grid is not null)
            searchInGrid(comboMethod.SelectedIndex==0);
        else
            searchEntityInTree();
    }

    // Change form's aspects to display for entity matching
    private void entityMatchDisplay ()
    {
        BackColor = Color.LightBlue;
        panelTree.BackColor = Color.LightBlue;
        this.comboMethod.Items.Clear();
        if (m_entityToFind.EntityRealm == Realm.SYSTEM | !(m_entityToFind.IsService || m_entityToFind.IsApplication))
            this.comboMethod.Items.Add("This " + m_entityToFind.EntityClassName);
        else
        {
            this.comboMethod.Items.Add("ONLY this " + m_entityToFind.EntityClassOriginName);
            this.comboMethod.Items.Add("All offsprings of the originating " + m_entityToFind.EntityClassOriginName);
        }
        this.comboMethod.SelectedIndex = 0;
        // The handler is detached while the text is set in code, because ComboInput_TextChanged
        // would switch back to string mode and clear m_entityToFind.
        this.comboInput.TextChanged -= ComboInput_TextChanged;
        this.comboInput.Text = m_entityToFind.VerboseName;
        this.comboInput.TextChanged += ComboInput_TextChanged;
        this.comboFields.Visible = this.labelField.Visible = false;
        this.comboProperties.Visible = this.labelEntity.Visible = this.comboTypes.Visible = false;
    }

    // Change form's aspects to display for string matching
    private void stringMatchDisplay()
    {
        BackColor = Color.LightSteelBlue;
        panelTree.BackColor = Color.LightSteelBlue;
        buttonSearch.Enabled = true;
        panelNavigation.Visible = false;
        comboMethod.Items.Clear();
        foreach (var item in m_stringSearchMethods)
            comboMethod.Items.Add(item);
        // Index 1 selects wildcard matching, the same default as at load.
        comboMethod.SelectedIndex = 1;
        this.labelField.Visible = this.comboFields.Visible = this.comboProperties.Visible = true;
        this.comboProperties.SelectedIndex = 0;      // set to search in all
    }

    // cache the list strings that make up the combo box for string matching - it will service for resetting the box when getting user input
    private void grabStringSearchMethods ()
    {
        m_stringSearchMethods.Clear();
        foreach (string method in comboMethod.Items)
            m_stringSearchMethods.Add(method);
    }

    // typing a text switches from entity (drag and drop) searching back to string searching
    private void ComboInput_TextChanged(object sender, EventArgs e)
    {
        // in string mode already, the user's method and property choices stay
        if (m_entityToFind is null)
            return;
        stringMatchDisplay();
        m_entityToFind = null;
    }

    #endregion

    private void FormSearch_Shown(object sender, EventArgs e)
    {
        // In browse mode the tree is focused so it scrolls to the selected highlighted node.
        SetTimerForOwner(50);
        // focus on the tree view for its automatic scrolling on text browsing
        if (BrowseOnly)
            this.m_tree.Focus();
    }
}
}

/*
 * Checks how UtilGrid fills an entity grid, a property grid and a whitelist grid, and how the two
 * search forms, FormSearch and FormSearch2, match tree nodes and grid cells. The search helper
 * drives either form through its private controls by reflection: it sets the method, likeness and
 * property, types the text, clicks the search button, and then counts highlighted tree nodes or
 * selected grid rows. Both forms go through the same search sequence and must give the same
 * counts.
 */
using System.Reflection;
using ApiUseInfo;
using System.Windows.Forms;
using SoaGui;
using SoaScapeLib;

namespace Tests.SoaGui;

[Collection("SoaBrowser")]
public class GridAndSearchTests
{
    [Fact]
    public void Grid_gets_a_column_per_field_and_a_row_per_entity_with_its_own_values()
    {
        TestMaster.Start();
        List<Entity> apps = SoaBrowser.AllApplications.Take(4).Cast<Entity>().ToList();
        // With AllowUserToAddRows off the grid has no blank new-row line, so Rows.Count equals the
        // number of entities.
        using var grid = new DataGridView { AllowUserToAddRows = false };

        UtilGrid.RedisplayGrid(grid, apps, false, true);

        // Fields of the third entity are used so that a row other than the first is checked
        // against its own values.
        List<GridEntry> fields = apps[2].GetGridFields(false, true);
        Assert.Equal(fields.Select(f => f.FieldTitle), grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
        Assert.Equal(apps.Count, grid.Rows.Count);
        Assert.Same(apps[2], grid.Rows[2].Tag);
        Assert.Equal(fields.Select(f => f.Value), grid.Rows[2].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
    }

    [Fact]
    public void Property_grid_has_a_row_per_field_under_the_entity_title()
    {
        TestMaster.Start();
        ApplEntity app = SoaBrowser.AllApplications[0];
        using var grid = new DataGridView { AllowUserToAddRows = false };

        UtilGrid.PopulatePropertyGrid(grid, app, false);

        List<GridEntry> fields = app.GetPropertyGridFields(false);
        // Column 0's header is the entity's own title; each field becomes a row with its title in
        // cell 0 and its value in cell 1.
        Assert.Equal(app.OwnGridTitle, grid.Columns[0].HeaderText);
        Assert.Equal(fields.Select(f => f.FieldTitle), grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        Assert.Equal(fields.Select(f => f.Value), grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
    }

    [Fact]
    public void Whitelist_grid_selects_the_highlighted_key_also_when_a_later_list_follows()
    {
        var policy = new EndpointPolicy();
        // There is one entry in each of the three lists: certificate keys, IP addresses and IP
        // ranges.
        policy.AccessInfo.CertKeyList.Add(new AccessRestriction(RestrictionType.CertificateSubjectDN) { Key = "CN=orders" });
        policy.AccessInfo.IpList.Add(new IpRestriction { Key = "10.0.0.7" });
        policy.AccessInfo.IpRangeList.Add(new IpRangeRestriction { Key = "10.1.0.0/16" });
        using var grid = new DataGridView { AllowUserToAddRows = false, ColumnCount = 3 };

        // The highlighted key is the IP entry, so it sits on row 1 after the certificate row, and
        // the range row after it must not take the current cell away.
        Assert.True(UtilGrid.PopulateWhitelistDataGrid(grid, policy, "10.0.0.7"));

        Assert.Equal(1, grid.CurrentCell?.RowIndex);
        Assert.True(grid.Rows[1].Cells[1].Selected);
    }

    /// <summary>
    /// Picks the method (1 wildcard, 2 regular expression, 3 fuzzy with the given likeness), the
    /// tree property (0 the node text, 2 names) and then types the text in the search form; counts
    /// the tree nodes it highlights or the grid rows it selects.
    /// </summary>
    private static int search(Form form, Control searched, string text, int method, int property = 0, int likeness = 0)
    {
        // Reads a private instance field of the form by name; if the name is wrong, GetField
        // returns null and the call throws.
        T field<T>(string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        field<ComboBox>("comboMethod").SelectedIndex = method;
        field<ComboBox>("comboPercentage").SelectedIndex = likeness;
        field<ComboBox>("comboProperties").SelectedIndex = property;
        field<ComboBox>("comboInput").Text = text;
        // The search button is a tool-strip item in one form and a plain button in the other, so
        // both kinds are handled.
        if (field<object>("buttonSearch") is ToolStripItem item)
            item.PerformClick();
        else
            field<Button>("buttonSearch").PerformClick();
        // A tree is counted by its highlighted nodes and a grid by its selected rows.
        return searched is TreeView tree ? FsB.HighlightedCount(tree) : ((DataGridView)searched).SelectedRows.Count;
    }

    [Fact]
    public void Search_forms_match_tree_nodes_and_grid_cells_by_wildcard_expression_and_likeness()
    {
        TestMaster master = TestMaster.Start();
        ApplEntity app = SoaBrowser.AllApplications[0];
        var tree = new TreeView();
        var grid = new DataGridView { AllowUserToAddRows = false, Top = 200 };
        grid.Columns.Add("Name", "Name");
        foreach (string text in new[] { "Order Service", "Order Portal", "Customer Relationship Management" })
        {
            tree.Nodes.Add(new TreeNode(text) { Tag = app });
            grid.Rows.Add(text);
        }
        // a role node as in the connectors tree
        tree.Nodes.Add(new TreeNode("PRODUCER") { Tag = ApplRole.Producer });
        // A digits-only row that the regular-expression search below must skip.
        grid.Rows.Add("12345");
        master.Controls.Add(tree);
        master.Controls.Add(grid);
        master.Show();
        try
        {
            foreach (Form form in new Form[] { new FormSearch(tree, master), new FormSearch2(tree, master) })
            {
                form.Show();
                // Wildcard matching ignores case here: "order*" finds both nodes that begin with
                // "Order".
                Assert.Equal(2, search(form, tree, "order*", 1));
                Assert.Equal(1, search(form, tree, "*management", 1));
                // A fuzzy search finds the one close misspelling at likeness index 0; at index 1 a
                // shorter phrase still matches the longer node text.
                Assert.Equal(1, search(form, tree, "Order Servce", 3));
                Assert.Equal(1, search(form, tree, "Customer Relation Management", 3, 0, 1));
                // With property 2 the application name is matched against the nodes' tagged
                // entities: the three nodes tagged with the application count, and the role node
                // does not.
                Assert.Equal(3, search(form, tree, app.Name, 0, 2));
                form.Close();
            }
            foreach (Form form in new Form[] { new FormSearch(grid, master), new FormSearch2(grid, master) })
            {
                form.Show();
                // "^\D+$" needs non-digits from start to end, so the three text rows match and
                // "12345" does not.
                Assert.Equal(3, search(form, grid, @"^\D+$", 2));
                Assert.Equal(1, search(form, grid, "Order Servce", 3));
                form.Close();
            }
        }
        finally
        {
            master.Close();
        }
    }
}

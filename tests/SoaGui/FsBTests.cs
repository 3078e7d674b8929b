/*
 * Checks two FsB helpers over a tree: a browse search counts as active only while its search form
 * is open, and the selected entities of a check-box tree are the tags of its checked nodes.
 */
using System.Windows.Forms;
using SoaGui;
using SoaScapeLib;

namespace Tests.SoaGui;

[Collection("SoaBrowser")]
public class FsBTests
{
    [Fact]
    public void A_closed_browse_search_no_longer_counts_as_browsing()
    {
        TestMaster master = TestMaster.Start();
        Entity app = SoaBrowser.AllApplications[0];
        var tree = new TreeView();
        tree.Nodes.Add(new TreeNode(app.Name) { Tag = app });
        master.Controls.Add(tree);
        master.Show();
        try
        {
            FsB.HightlightEntities([app], tree);
            FormSearch search = FsB.DoMenuFindBrowse(tree, master, "Orders");
            Assert.True(FsB.IsBrowsingActive(master, tree));
            // Closing the search form ends browsing: no active browse, no browsed entities and an
            // empty caption.
            search.Close();

            Assert.False(FsB.IsBrowsingActive(master, tree));
            Assert.Empty(FsB.BrowsedEntities());
            Assert.Equal("", FsB.BrowsingCaption);
        }
        finally
        {
            master.Close();
        }
    }

    [Fact]
    public void Selected_entities_of_a_tree_are_its_checked_nodes()
    {
        TestMaster.Start();
        List<ApplEntity> apps = SoaBrowser.AllApplications.Take(3).ToList();
        using var tree = new TreeView { CheckBoxes = true };
        TreeNode root = tree.Nodes.Add("Applications");
        foreach (ApplEntity app in apps)
            root.Nodes.Add(new TreeNode(app.Name) { Tag = app });
        // Only the middle child is checked; the root, which has no tag, is not, so the result is
        // that one application.
        root.Nodes[1].Checked = true;

        Assert.Equal([apps[1]], FsB.GetSelectedEntites(tree));
    }
}

/*
 * Checks the load page's model tree. The search box finds nodes by text regardless of case, across
 * two loaded models, and its down and up buttons step forward and back through the matches.
 * Expanding a node creates its children, which take their parent's check mark. Both tests open the
 * main form on a new work folder and close it in finally.
 */
using System.Linq;
using System.Windows.Forms;
using eZReportor;
using SOLRIFEN.Common;
using Xunit;

namespace Tests.Load
{
    [Collection("Report")]
    public class TreeTests
    {
        [Fact]
        public void SearchFindsNodesAcrossModelsAndStepsForwardAndBack()
        {
            string root = LoadUi.NewWork();
            frmMain main = LoadUi.ShowMain();
            try
            {
                LoadUi.LoadHouseAndPlant(main, root);
                frmLoadData page = LoadUi.Find<frmLoadData>(main);
                TreeView tree = LoadUi.Find<TreeView>(page);
                SearchButton search = LoadUi.Find<SearchButton>(page);
                TextBox text = LoadUi.Find<TextBox>(search);
                // Returns null when no node is selected.
                string Selected() => tree.SelectedNode?.Text;

                // The lower-case "pump" finds "Pump-1", so matching ignores case.
                text.Text = "pump";
                LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_search"));
                Assert.Equal("Pump-1", Selected());

                text.Text = "PIPE";
                LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_search"));
                // Pipe-100, Pipe-101 and Pipe-200 are matched in that order, with Pipe-200 found
                // after the house's pipes, which shows that search goes on into the second loaded
                // model.
                Assert.Equal("Pipe-100", Selected());
                LoadUi.Click(LoadUi.Find<Control>(search, "pushButton_down"));
                Assert.Equal("Pipe-101", Selected());
                LoadUi.Click(LoadUi.Find<Control>(search, "pushButton_down"));
                Assert.Equal("Pipe-200", Selected());
                // Up steps back to the previous match rather than starting over.
                LoadUi.Click(LoadUi.Find<Control>(search, "pushButton_up"));
                Assert.Equal("Pipe-101", Selected());

                // No match: the first search and the next one both end, leaving the selection.
                text.Text = "zzz";
                LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_search"));
                LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_search"));
                Assert.Equal("Pipe-101", Selected());
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void ExpandingBuildsChildrenThatFollowTheParentsTick()
        {
            string root = LoadUi.NewWork();
            frmMain main = LoadUi.ShowMain();
            try
            {
                LoadUi.LoadModel(main, LoadUi.Write(root, "house.wlkx", LoadUi.House));
                TreeView tree = LoadUi.Find<TreeView>(LoadUi.Find<frmLoadData>(main));
                TreeNode house = tree.Nodes[0];
                // The tick is set before expanding, so the children created by Expand must copy
                // the parent's state rather than pick it up from a later tick.
                house.Checked = true;
                house.Expand();
                // Single also checks that the house has exactly one child once expanded.
                TreeNode floor = house.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Floor 1", floor.Text);
                Assert.True(floor.Checked);
                floor.Expand();
                Assert.Equal(new[] { "Pipe-100", "Pipe-101" }, floor.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
                Assert.All(floor.Nodes.Cast<TreeNode>(), node => Assert.True(node.Checked));
            }
            finally
            {
                main.Close();
            }
        }
    }
}

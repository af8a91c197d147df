/*
 * Checks the load-data step from end to end. A model is loaded through the load-file page, tree
 * nodes are ticked, a rule row is set and the load button is clicked; the rows written to the
 * pipe0 table are then read back from the work database. LoadData loads one model with a split
 * rule on Size. LoadTicked loads House and Plant, lets each test open and tick nodes, and returns
 * the eZGuid of each written row. The last test checks the task threshold Program picks for a node
 * count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using eZReportor;
using Xunit;

namespace Tests.Load
{
    [Collection("Report")]
    public class LoadDataTests
    {
        /// <summary>
        /// Loads the model, ticks its root, sets the rule row and clicks "加载数据", answering the
        /// closing message; gives the main window.
        /// </summary>
        private static frmMain LoadData(string model, string second)
        {
            string root = LoadUi.NewWork();
            frmMain main = LoadUi.ShowMain();
            LoadUi.LoadModel(main, LoadUi.Write(root, "model.wlkx", model));
            frmLoadData page = LoadUi.Find<frmLoadData>(main);
            // Only the root is ticked, yet the next test expects rows for all four House GUIDs.
            LoadUi.Find<TreeView>(page).Nodes[0].Checked = true;
            // Sets the Size rule with "," as the first separator and second as the other; second
            // may be null.
            RuleTests.SetRow(page, "Size", ",", second);
            // The timer clicks OK on the message shown when the load finishes.
            using (LoadUi.AnswerOk())
            {
                LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_loadData"));
            }
            return main;
        }

        [Fact]
        public void TickedNodesAreWrittenWithSplitValuesAndTheirGuid()
        {
            frmMain main = LoadData(LoadUi.House, "/");
            try
            {
                Assert.True(frmLoadData.loadDataResult);
                var rows = LoadUi.Rows("pipe0");
                string[] header = rows[0];
                // Finds a cell by GUID and column name, using the column positions in the header
                // row.
                Func<string, string, string> cell = (guid, column) => rows.Single(row => row[Array.IndexOf(header, "eZGuid")] == guid)[Array.IndexOf(header, column)];
                Assert.Equal(new[] { "g-f1", "g-house", "g-p100", "g-p101" }, rows.Skip(1).Select(row => row[Array.IndexOf(header, "eZGuid")]).OrderBy(guid => guid, StringComparer.Ordinal).ToArray());
                // "DN50, DN80/DN100" split at "," and "/" gives DN50, DN80 and DN100 in Size1 to
                // Size3 with the space trimmed. Size keeps the whole value, and Size4 is empty for
                // this node.
                Assert.Equal(new[] { "DN50, DN80/DN100", "DN50", "DN80", "DN100", "" },
                    new[] { "Size", "Size1", "Size2", "Size3", "Size4" }.Select(column => cell("g-p100", column)).ToArray());
                // Length from the Base and Geom groups lands in two columns named after their
                // groups, and Material appears as PipeMaterial after the rename.
                Assert.Equal(("12", "120", "Steel"), (cell("g-p100", "Base_Length"), cell("g-p100", "Geom_Length"), cell("g-p100", "PipeMaterial")));
                Assert.Equal("120", cell("g-house", "Floor_Area"));
                // After a successful load, the export-report page must be visible.
                Assert.True(LoadUi.Find<frmExportReport>(main).Visible);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void ASplitColumnClashingWithAPropertyIsDroppedAndTheLoadGoesOn()
        {
            // "size1" and the split's "Size1" are one column to SQLite; the rejected name is cut
            // from its message and removed.
            string model = "MODELTEXT 1\nnode\tTank\tg-tank\n  node\tNozzle\tg-n1\n    group\tGeneral\n      prop\tSize\tDN50,DN80\n      prop\tsize1\tx\n  end\nend\n";
            frmMain main = LoadData(model, null);
            try
            {
                Assert.True(frmLoadData.loadDataResult);
                var rows = LoadUi.Rows("pipe0");
                // The Nozzle row is found by its GUID. size1 keeps the property value x, no Size1
                // column exists, and the split still fills Size2 with DN80.
                string[] nozzle = rows.Single(row => row.Contains("g-n1"));
                Assert.Equal("x", nozzle[Array.IndexOf(rows[0], "size1")]);
                Assert.DoesNotContain("Size1", rows[0]);
                Assert.Equal("DN80", nozzle[Array.IndexOf(rows[0], "Size2")]);
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>
        /// Loads the House and Plant models, lets tick open and tick nodes, clicks "加载数据" and
        /// gives the GUIDs written.
        /// </summary>
        private static string[] LoadTicked(Action<TreeView> tick)
        {
            string root = LoadUi.NewWork();
            frmMain main = LoadUi.ShowMain();
            try
            {
                LoadUi.LoadHouseAndPlant(main, root);
                frmLoadData page = LoadUi.Find<frmLoadData>(main);
                tick(LoadUi.Find<TreeView>(page));
                using (LoadUi.AnswerOk())
                {
                    LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_loadData"));
                }
                Assert.True(frmLoadData.loadDataResult);
                var rows = LoadUi.Rows("pipe0");
                return rows.Skip(1).Select(row => row[Array.IndexOf(rows[0], "eZGuid")]).ToArray();
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>
        /// Expands the node and returns it, so calls can be nested down a path.
        /// </summary>
        private static TreeNode Open(TreeNode node)
        {
            node.Expand();
            return node;
        }

        [Fact]
        public void ATickUnderAnOpenBranchCountsWhenALaterBranchIsOpen()
        {
            Assert.Equal(new[] { "g-p100" }, LoadTicked(tree =>
            {
                // Opens House and then Floor 1, and ticks only Pipe-100. Opening Plant afterwards
                // must not lose that tick.
                Open(Open(tree.Nodes[0]).Nodes[0]).Nodes[0].Checked = true;
                Open(tree.Nodes[1]);
            }));
        }

        [Fact]
        public void AnOpenedLeafGivesNothingAndTheTicksLoad()
        {
            Assert.Equal(new[] { "g-p100" }, LoadTicked(tree =>
            {
                // Opens Floor 1 and also Pipe-101, which is a leaf, then ticks only Pipe-100. The
                // opened leaf must add no row.
                TreeNode floor = Open(Open(tree.Nodes[0]).Nodes[0]);
                Open(floor.Nodes[1]);
                floor.Nodes[0].Checked = true;
            }));
        }

        /// <summary>
        /// The bands are: 0 gives 0; 1 to 99999 gives 10000; from 100000 it gives 30000; from
        /// 200000, 50000; from 500000, 100000; and from 1000000, 200000. Each boundary is tested on
        /// both sides.
        /// </summary>
        [Theory]
        [InlineData(0u, 0u)]
        [InlineData(1u, 10000u)]
        [InlineData(99999u, 10000u)]
        [InlineData(100000u, 30000u)]
        [InlineData(199999u, 30000u)]
        [InlineData(200000u, 50000u)]
        [InlineData(499999u, 50000u)]
        [InlineData(500000u, 100000u)]
        [InlineData(999999u, 100000u)]
        [InlineData(1000000u, 200000u)]
        public void TaskThresholdFollowsTheNodeCount(uint count, uint threshold)
        {
            Assert.Equal(threshold, Program.GetCreateTaskCondition(count));
        }
    }
}

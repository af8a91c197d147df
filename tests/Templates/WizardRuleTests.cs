/*
 * Tests of the template wizard that drive frmConfig the way a user would, with no real input. Each
 * test builds a TemplateWork database of Name and Type rows and opens the wizard on a new template
 * "T". It then sets private controls and invokes private handlers by reflection, using Answering
 * to collect the text of every message box shown. Saved results are checked by reading
 * User\Map.xml back from the work folder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eZReportor;
using Xunit;
using static Tests.Templates.TemplateWork;

namespace Tests.Templates
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another; this matters because TemplateWork
    /// writes shared statics such as Program.WorkPath and the splitedFiledSet fields.
    /// </summary>
    [Collection("Report")]
    public class WizardRuleTests
    {
        /// <summary>
        /// The default rows give Type the two values 管道 and 弯头, so the Type tree holds two nodes.
        /// TemplateWork adds the eZGuid column after Name and Type.
        /// </summary>
        private static TemplateWork Work(IEnumerable<string[]> rows = null)
        {
            return new TemplateWork(rows ?? new[] { new[] { "P1", "管道" }, new[] { "P2", "弯头" } }, "Name", "Type");
        }

        /// <summary>
        /// A shown wizard on a new template with the given output fields and one class.
        /// </summary>
        private static frmConfig Wizard(string outputFields)
        {
            frmExportReport.AddTemplate("T");
            frmConfig config = null;
            // Asserting an empty result makes any message box or stray modal window during setup
            // fail the test.
            Assert.Empty(Answering(() =>
            {
                config = new frmConfig(frmExportReport.GetSqliteConnection(), "T", "T");
                config.Show();
                var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                Get<TextBox>(classes, "txtOutputFields").Text = outputFields;
                Click(classes, "pushButton_outputFieldOK_Click");
                // Choosing the Type field set fills the tree while messages are pumped, so the
                // node count is awaited rather than read at once.
                Get<ComboBox>(classes, "comboBox_fieldSets").SelectedItem = "Type";
                var tree = Get<TreeView>(classes, "tvClass");
                Assert.True(Wait(() => tree.Nodes.Count == 2));
                // Node 0 is 弯头 (see the row order noted in
                // RemovingARepeatedClassKeepsTheOtherRowsNumbered), so it becomes the template's
                // single class.
                tree.SelectedNode = tree.Nodes[0];
                Click(classes, "btnSelectClass_Click");
            }));
            return config;
        }

        [Fact]
        public void OutputFieldsRefuseAmpersandEmptyQuantityAndDuplicates()
        {
            using (Work())
            {
                var config = Wizard("名称");
                var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                var text = Get<TextBox>(classes, "txtOutputFields");
                var messages = Answering(() =>
                {
                    var ampersand = new KeyPressEventArgs('&');
                    // The key handler is called directly; Handled set to true means the ampersand
                    // is kept out of the text box, and the handler's message is the first one
                    // expected.
                    typeof(frmSelectionClass).GetMethod("txtOutputFields_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(classes, new object[] { text, ampersand });
                    Assert.True(ampersand.Handled);
                    // Each refused input yields exactly one message, in order: an empty list, a
                    // list with the system field 数量, and a list naming 名称 twice.
                    foreach (string refused in new[] { "", "名称,数量", "名称,规格,名称" })
                    {
                        text.Text = refused;
                        Click(classes, "pushButton_outputFieldOK_Click");
                    }
                });
                Assert.Equal(new[] { "输出字段中不能输入&！", "输出字段不能为空，请输入字段名！", "包含系统字段：数量，请删除后继续！", "存在重复的字段，请删除后继续！" }, messages);
                // The accepted output fields are still the ones Wizard applied, even though the
                // text box now holds the last refused text.
                Assert.Equal("名称", classes.TxtOutputFieldsText);
                config.Close();
            }
        }

        [Fact]
        public void GroupPageNeedsOneSharedDisplayFieldAndCustomOrderWithoutRepeats()
        {
            using (Work())
            {
                var config = Wizard("名称,规格,长度");
                Click(config, "btnNext_Click");
                var groups = Get<frmSelectionGroupField>(config, "frmSelectionGroupFieldPage");
                var display = groups.GetDisplayGroup();
                // 长度 is moved up to the top and added; then 规格, the last field, and 名称, which holds the selection
                // after it, are added, and 名称 is taken back from the group list's last row.
                var grid = groups.GetGridGroup();
                display.Cell(3, 1).SetFocus();
                // DoEvents after each press lets the grids finish their focus and selection
                // updates before the next button acts on them.
                foreach (System.Action press in new System.Action[] {
                    () => Click(groups, "btnLUp_Click"), () => Click(groups, "btnLUp_Click"), () => Click(groups, "btnAdd_Click"),
                    () => display.Cell(2, 1).SetFocus(), () => Click(groups, "btnAdd_Click"), () => Click(groups, "btnAdd_Click"),
                    () => grid.Cell(3, 1).SetFocus(), () => Click(groups, "btnDel_Click") })
                {
                    press();
                    Application.DoEvents();
                }
                // Row 0 is the header, so rows 1 to Rows-1 are the group fields; 名称 has been
                // removed and 长度 and 规格 remain.
                Assert.Equal(new[] { "长度", "规格" }, Enumerable.Range(1, grid.Rows - 1).Select(r => grid.Cell(r, 1).Text));
                // The display field is picked as a user does: a click on the cell opens the list of the shown fields.
                Rectangle cell = grid.Cell(1, 2).Bounds;
                // The protected mouse handler is invoked at a point 5 px inside column 2 of row 1,
                // which is where a real click would land to open the display-field list.
                grid.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0) });
                var list = grid.Controls.OfType<ComboBox>().Single(c => c.Visible);
                // Only 名称 is offered; 长度 and 规格, which are group fields, are absent.
                Assert.Equal(new object[] { "名称" }, list.Items.Cast<object>());
                list.SelectedIndex = 0;
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted in
                // WinForms, so that event is raised here to make the grid take the value.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { System.EventArgs.Empty });
                Assert.True(Wait(() => grid.Cell(1, 2).Text == "名称"));
                // Row 2 still has no display field, so this Next is refused with the "must not be
                // empty and must be uniform" message.
                var messages = Answering(() => Click(config, "btnNext_Click"));
                grid.Cell(2, 2).Text = "名称";
                // Row 2 now shares 名称, and column 4 gets a custom order that repeats "a", which is
                // the second refusal.
                grid.Cell(1, 4).Text = "a,b,a";
                messages.AddRange(Answering(() => Click(config, "btnNext_Click")));
                Assert.Equal(new[] { "分组字段对应的显示字段不能为空且必须统一！", "自定义排序字段不能重复" }, messages);
                Assert.True(groups.Visible);
                grid.Cell(1, 4).Text = "a,b";
                // Once the repeat is gone, Next passes without any message and the other-settings
                // page is shown.
                Assert.Empty(Answering(() => Click(config, "btnNext_Click")));
                Assert.True(Get<frmOtherSettings>(config, "frmOtherSettingsPage").Visible);
                config.Close();
            }
        }

        [Fact]
        public void TheSourceTypedLastIsSavedWhenSaveIsClickedAtOnce()
        {
            using (var work = Work())
            {
                var config = Wizard("名称,规格");
                var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                // Focusing the first selected class makes the mapping grid show that class's
                // fields; row 2 there is 规格, the second output field.
                classes.GetGridSelectedClass().Cell(1, 1).SetFocus();
                var mapping = Get<FlexCell.Grid>(classes, "gridFieldSet");
                mapping.Focus();
                mapping.Cell(2, 2).SetFocus();
                // Typing into the cell opens its editor, and Save is pressed while it is open.
                mapping.GetType().GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mapping, new object[] { new KeyPressEventArgs('[') });
                // The visible ComboBox is the cell editor. Its text is set but never committed
                // before Save is pressed.
                mapping.Controls.OfType<ComboBox>().Single(c => c.Visible).Text = "[Length]";
                var saveLabel = Get<Control>(config, "btnSave").Controls[0];
                // The press goes to btnSave's first child control. Mouse-down is raised first, as
                // with a real press, while the editor is still open.
                saveLabel.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(saveLabel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.Empty(Answering(() => Tests.Load.LoadUi.Click(saveLabel)));
                var map = new System.Xml.XmlDocument();
                map.Load(work.MapFile);
                // The Field whose text is 规格 must carry the typed source as its name, showing the
                // open editor's text was saved.
                Assert.Equal("[Length]", ((System.Xml.XmlElement)map.SelectSingleNode("CONFIG/Template/Classes/Class/Field[@text='规格']")).GetAttribute("name"));
                config.Close();
            }
        }

        [Fact]
        public void AfterTheLastClassIsRemovedTheSourceTypedIsSavedForTheClassLeft()
        {
            using (var work = Work())
            {
                var config = Wizard("名称,规格");
                var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                var tree = Get<TreeView>(classes, "tvClass");
                // Adding node 1 (管道) gives two class rows; the second row is then removed so that
                // only the first class is left.
                tree.SelectedNode = tree.Nodes[1];
                Click(classes, "btnSelectClass_Click");
                classes.GetGridSelectedClass().Cell(2, 1).SetFocus();
                Click(classes, "btnUnSelectClass_Click");
                Application.DoEvents();
                var mapping = Get<FlexCell.Grid>(classes, "gridFieldSet");
                mapping.Cell(2, 2).SetFocus();
                mapping.Cell(2, 2).Text = "[Length]";
                // Moving focus to another cell ends the edit of row 2's source before Save is
                // clicked.
                mapping.Cell(1, 2).SetFocus();
                Assert.Empty(Answering(() => Click(config, "btnSave_Click")));
                var map = new System.Xml.XmlDocument();
                map.Load(work.MapFile);
                var saved = map.SelectNodes("CONFIG/Template/Classes/Class");
                // Only one Class element is written, and it carries the edit made after the
                // removal.
                Assert.Equal(1, saved.Count);
                Assert.Equal("[Length]", ((System.Xml.XmlElement)saved[0].SelectSingleNode("Field[@text='规格']")).GetAttribute("name"));
                config.Close();
            }
        }

        [Fact]
        public void ASaveThatFailsIsShownAndTheDesignerDoesNotOpen()
        {
            using (var work = Work())
            {
                // A trailing comma gives an empty output field, which the save cannot take.
                var config = Wizard("名称,");
                var messages = Answering(() =>
                {
                    // Three Next presses run through the pages to the final save. That save fails,
                    // so exactly one message is shown.
                    foreach (int step in new[] { 1, 2, 3 })
                    {
                        Click(config, "btnNext_Click");
                    }
                });
                Assert.Single(messages);
                Assert.False(config.IsDisposed);
                var map = new System.Xml.XmlDocument();
                map.Load(work.MapFile);
                // No Classes node is found in Map.xml, so the failed save wrote nothing for the
                // template.
                Assert.Null(map.SelectSingleNode("CONFIG/Template/Classes"));
                config.Close();
            }
        }

        [Fact]
        public void AClassPickedUnderTwoFieldSetsKeepsEachRowsTypeThroughAMoveAndSave()
        {
            using (var work = Work(new[] { new[] { "管道", "弯头" }, new[] { "P2", "管道" } }))
            {
                frmConfig config = ShowWizard();
                var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                Get<TextBox>(classes, "txtOutputFields").Text = "名称";
                Click(classes, "pushButton_outputFieldOK_Click");
                var tree = Get<TreeView>(classes, "tvClass");
                // 管道 is a Type and also a Name.
                foreach (string[] set in new[] { new[] { "Type", "弯头", "管道" }, new[] { "Name", "P2", "管道" }, new[] { "Type", "弯头", "弯头" } })
                {
                    Get<ComboBox>(classes, "comboBox_fieldSets").SelectedItem = set[0];
                    Assert.True(Wait(() => tree.Nodes.Cast<TreeNode>().Any(n => n.Text == set[1])));
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == set[2]);
                    Click(classes, "btnSelectClass_Click");
                }
                var map = new System.Xml.XmlDocument();
                // Each call saves with no message expected, then reads the classType of every
                // saved Class in row order.
                System.Func<IEnumerable<string>> savedTypes = () =>
                {
                    Assert.Empty(Answering(() => Click(config, "btnSave_Click")));
                    map.Load(work.MapFile);
                    return map.SelectNodes("CONFIG/Template/Classes/Class/@classType").Cast<System.Xml.XmlNode>().Select(n => n.Value).ToList();
                };
                Assert.Equal(new[] { "Type", "Name", "Type" }, savedTypes());
                // The Type row moved below the Name row.
                var selected = classes.GetGridSelectedClass();
                selected.Cell(1, 1).SetFocus();
                // Moving row 1 down swaps it with row 2, so the saved order becomes Name, Type,
                // Type.
                Click(classes, "btnDown_Click");
                Assert.Equal(new[] { "Name", "Type", "Type" }, savedTypes());
                // Rows 1 and 2 selected (Shift+Down): the removal takes the first, whose entry it drops.
                selected.Cell(1, 1).SetFocus();
                // Shift+Down from row 1 extends the selection to rows 1 and 2.
                selected.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(selected, new object[] { new KeyEventArgs(Keys.Down | Keys.Shift) });
                Click(classes, "btnUnSelectClass_Click");
                Assert.Equal(new[] { "Type", "Type" }, savedTypes());
                // The Name row holding 管道 is gone; what is left is 管道 and 弯头, both as Type.
                Assert.Equal(new[] { "管道", "弯头" }, map.SelectNodes("CONFIG/Template/Classes/Class/@name").Cast<System.Xml.XmlNode>().Select(n => n.Value));
                config.Close();
            }
        }

        [Fact]
        public void SortFieldsRefuseNoneInTheMiddleAndRepeats()
        {
            using (Work())
            {
                var config = Wizard("名称,规格");
                Click(config, "btnNext_Click");
                var others = Get<frmOtherSettings>(config, "frmOtherSettingsPage");
                // The middle sort row is None, which sits between two real fields.
                others.SortFieldsList = new List<List<string>> { new List<string> { "名称", "顺序" }, new List<string> { "None", "顺序" }, new List<string> { "规格", "反序" } };
                // This Next moves from the group page to the other-settings page, so the list set
                // above is in place when that page is used.
                Click(config, "btnNext_Click");
                var messages = Answering(() => Click(config, "btnNext_Click"));
                var rows = Get<List<FieldControl>>(others, "sortPanelfieldControls");
                // Row 2 now repeats row 1's field 名称, which gives the duplicate message on the
                // next press.
                rows[1].SelectedFields[0] = "名称";
                messages.AddRange(Answering(() => Click(config, "btnNext_Click")));
                Assert.Equal(new[] { "排序字段中间不能有“None“", "排序字段下拉列表不能存在相同的字段！" }, messages);
                Assert.False(config.IsDisposed);
                config.Close();
            }
        }

        [Fact]
        public void ClassValuesArriveInSortedPagesWithoutBlanksOrRepeats()
        {
            // There are 230 distinct values T000 to T229, plus a repeated T005, an empty value and
            // a blank value. The three-digit padding makes text order match numeric order.
            var rows = Enumerable.Range(0, 230).Select(i => new[] { "P" + i, "T" + i.ToString("000") })
                .Concat(new[] { new[] { "X", "T005" }, new[] { "Y", "" }, new[] { "Z", "  " } });
            using (Work(rows))
            {
                frmConfig config = ShowWizard();
                var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                Get<ComboBox>(classes, "comboBox_fieldSets").SelectedItem = "Type";
                var tree = Get<TreeView>(classes, "tvClass");
                Assert.True(Wait(() => tree.Nodes.Count == 200));
                // Wait returns false after its five seconds when no node beyond 200 appears, so
                // the second page is not loaded unasked.
                Assert.False(Wait(() => tree.Nodes.Count > 200));
                // Reaching the end of the first page asks for the next one.
                tree.SelectedNode = tree.Nodes[199];
                Assert.True(Wait(() => tree.Nodes.Count == 230));
                // All 230 values arrive sorted, with the repeat, the empty value and the blank
                // value dropped.
                Assert.Equal(Enumerable.Range(0, 230).Select(i => "T" + i.ToString("000")), tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                config.Close();
            }
        }

        [Fact]
        public void RemovingARepeatedClassKeepsTheOtherRowsNumbered()
        {
            using (Work())
            {
                var config = Wizard("名称");
                var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                var tree = Get<TreeView>(classes, "tvClass");
                // With Wizard's first pick, the rows become 弯头, 管道, 弯头, 管道.
                foreach (int node in new[] { 1, 0, 1 })
                {
                    tree.SelectedNode = tree.Nodes[node];
                    Click(classes, "btnSelectClass_Click");
                }
                // Rows: 弯头, 管道, 弯头, 管道; the first is removed.
                classes.GetGridSelectedClass().Cell(1, 1).SetFocus();
                Click(classes, "btnUnSelectClass_Click");
                Assert.Equal(new[] { "管道", "弯头", "管道" }, Enumerable.Range(1, 3).Select(r => classes.GetGridSelectedClass().Cell(r, 1).Text));
                // KeyValuePairs maps each class name to its entries, and an entry's index is its
                // grid row. After the removal, 管道 is renumbered to rows 1 and 3, and 弯头 to row 2.
                Assert.Equal(new[] { 1, 3 }, classes.KeyValuePairs["管道"].Select(d => d.index).OrderBy(i => i));
                Assert.Equal(new[] { 2 }, classes.KeyValuePairs["弯头"].Select(d => d.index));
                config.Close();
            }
        }
    }
}

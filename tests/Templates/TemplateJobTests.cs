/*
 * Follows one report template from creation to the designer. A name entered on the export page
 * adds a Template element to the work area's map file. The three wizard pages set classes,
 * grouping and totals, and Save writes them into that element. Reopening the wizard shows them
 * again before Finish hands the template's layout and fields to the designer. Dialogs the steps
 * raise are answered in the callbacks given to Answering, and the messages it returns are checked;
 * the map file is reloaded after each stage and read with XPath.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using eZReportor;
using Grid = FlexCell.Grid;
using SOLRIFEN.Common;
using Xunit;
using static Tests.Templates.TemplateWork;

namespace Tests.Templates
{
    [Collection("Report")]
    public class TemplateJobTests
    {
        /// <summary>
        /// Names P0 onward, Type cycling over three values, and Qty as i mod 5. With 12 rows, P0,
        /// P5 and P10 have Qty 0.
        /// </summary>
        private static IEnumerable<string[]> Rows(int count)
        {
            string[] types = { "管道", "弯头", "法兰" };
            return Enumerable.Range(0, count).Select(i => new[] { "P" + i, types[i % 3], (i % 5).ToString() });
        }

        [Fact]
        public void TemplateCreatedOnThePageIsConfiguredSavedReopenedAndFinishedIntoTheDesigner()
        {
            using (var work = new TemplateWork(Rows(12), "Name", "Type", "Qty"))
            {
                // Job 7 starts on the export page: a new template named in the input box.
                var page = new frmExportReport();
                var messages = Answering(() => Click(page, "btnNewTemplate_Click"), box =>
                {
                    // The input box is answered with the template name and OK.
                    box.Controls.Find("textBox", true)[0].Text = "管道表";
                    box.DialogResult = DialogResult.OK;
                });
                Assert.Empty(messages);
                Assert.Equal(new object[] { "管道表" }, Get<ListBox>(page, "listBox_templates").Items.Cast<object>());
                var map = new XmlDocument();
                map.Load(work.MapFile);
                XmlElement added = (XmlElement)map.SelectSingleNode("CONFIG/Template");
                // The new template has type P3D, and both its name and file name are the entered
                // text.
                Assert.Equal(new[] { "管道表", "P3D", "管道表" }, new[] { added.GetAttribute("name"), added.GetAttribute("type"), added.GetAttribute("filename") });

                // Configure opens the wizard on the chosen template.
                Answering(() => Click(page, "btnConfigTemplate_Click"), wizard =>
                {
                    Assert.Contains("管道表", Get<TitleBar>(wizard, "titleBar1").Text1);
                    // The test waits for the class page to become enabled before closing the
                    // wizard.
                    Assert.True(Wait(() => Get<frmSelectionClass>(wizard, "frmSelectionClassPage").Enabled));
                    wizard.Close();
                });

                // Page 1: class field, output fields, a class with its where text and mapping.
                frmConfig config = null;
                messages = Answering(() =>
                {
                    // The wizard is also built directly on the export page's SQLite connection
                    // with the template's two names, so its pages can be reached by name.
                    config = new frmConfig(frmExportReport.GetSqliteConnection(), "管道表", "管道表");
                    config.Show();
                    var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                    Get<ComboBox>(classes, "comboBox_fieldSets").SelectedItem = "Type";
                    var tree = Get<TreeView>(classes, "tvClass");
                    // Picking Type as the class field loads its three distinct values into the
                    // tree, which the test waits for.
                    Assert.True(Wait(() => tree.Nodes.Count == 3));
                    Assert.Equal(new[] { "弯头", "法兰", "管道" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Get<TextBox>(classes, "txtOutputFields").Text = "名称,规格";
                    Click(classes, "pushButton_outputFieldOK_Click");
                    // Node 2 and then node 0 are added, so they sit in rows 1 and 2 of the
                    // selected grid, and the saved classes keep that order.
                    tree.SelectedNode = tree.Nodes[2];
                    Click(classes, "btnSelectClass_Click");
                    tree.SelectedNode = tree.Nodes[0];
                    Click(classes, "btnSelectClass_Click");
                    var selected = Get<Grid>(classes, "gridSelectedClass");
                    // Focus goes to row 2 and back so that row 1 is the focused class when its
                    // where text and mapping are set.
                    selected.Cell(2, 1).SetFocus();
                    selected.Cell(1, 1).SetFocus();
                    selected.Cell(1, 2).Text = "Qty <> '0'";
                    var mapping = Get<Grid>(classes, "gridFieldSet");
                    // Only the first output field is mapped, so the second is saved with an empty
                    // mapping ''.
                    mapping.Cell(1, 2).Text = "[Name]";
                    Click(classes, "gridFieldSet_Leave");
                    // The class settings copied from row 1 and pasted on row 2.
                    Click(classes, "menuCopySet_Click");
                    // The paste asks one question, the only message expected below, and gives row
                    // 2 the same where text and mapping as row 1.
                    selected.Cell(2, 1).SetFocus();
                    Click(classes, "menuPasteSet_Click");

                    // Page 2: 名称 grouped, shown as 规格.
                    Click(config, "btnNext_Click");
                    var groups = Get<frmSelectionGroupField>(config, "frmSelectionGroupFieldPage");
                    Assert.True(groups.Visible);
                    // As on page 1, focus goes to row 2 and back before Add, so the first field,
                    // 名称, becomes the group field.
                    groups.GetDisplayGroup().Cell(2, 1).SetFocus();
                    groups.GetDisplayGroup().Cell(1, 1).SetFocus();
                    Click(groups, "btnAdd_Click");
                    groups.GetGridGroup().Cell(1, 2).Text = "规格";

                    // Page 3: subtotals ticked, then Save.
                    Click(config, "btnNext_Click");
                    var others = Get<frmOtherSettings>(config, "frmOtherSettingsPage");
                    Assert.True(others.Visible);
                    // OnClick is protected, so reflection raises it to tick the subtotal box as a
                    // click would. The total box is left alone and saves as 0.
                    typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(Get<CCheckBox>(others, "ckbSubCount"), new object[] { System.EventArgs.Empty });
                    Click(config, "btnSave_Click");
                    config.Close();
                });
                Assert.Equal(new[] { "是否粘贴类设置？" }, messages);

                map.Load(work.MapFile);
                // The template is found by both name and type.
                XmlNode saved = map.SelectSingleNode("CONFIG/Template[@name='管道表'][@type='P3D']");
                Assert.Equal("管道表", saved.Attributes["filename"].Value);
                Assert.Equal("Type", saved["SelectedClass"].InnerText);
                Assert.Equal("名称,规格", saved["Fields"].InnerText);
                // The field order is saved as the output field text, unchanged.
                Assert.Equal("名称,规格", saved["FieldsOrder"].InnerText);
                Assert.Equal(new[] { "管道", "弯头" }, saved.SelectNodes("Classes/Class/@name").Cast<XmlNode>().Select(n => n.Value));
                foreach (XmlElement savedClass in saved.SelectNodes("Classes/Class"))
                {
                    Assert.Equal(new[] { "Qty <> '0'", "Type" }, new[] { savedClass.GetAttribute("where"), savedClass.GetAttribute("classType") });
                    // Each saved class carries row 1's where text and the class field, and maps 名称
                    // to [Name] and 规格 to ''.
                    Assert.Equal(new[] { "名称=[Name]", "规格=''" }, savedClass.ChildNodes.Cast<XmlElement>().Select(f => f.GetAttribute("text") + "=" + f.GetAttribute("name")));
                }
                Assert.Equal("1", ((XmlElement)saved.SelectSingleNode("Setting[@name='SubCount']")).GetAttribute("text"));
                Assert.Equal("0", ((XmlElement)saved.SelectSingleNode("Setting[@name='AllCount']")).GetAttribute("text"));
                XmlElement group = (XmlElement)saved.SelectSingleNode("GroupField/Field");
                // The group row keeps the field 名称, its display field 规格 and order 0.
                Assert.Equal(new[] { "名称", "规格", "0" }, new[] { group.GetAttribute("name"), group.GetAttribute("disfield"), group.GetAttribute("order") });
                Assert.Equal("名称", ((XmlElement)saved.SelectSingleNode("MergingData/Data")).GetAttribute("name"));
                // Merging takes the group field, while sorting, never set here, is saved as None.
                Assert.Equal("None", ((XmlElement)saved.SelectSingleNode("SortFieldData/Data")).GetAttribute("name"));

                // Reopened, the wizard shows what was saved; Finish opens the designer on the
                // template's layout with its fields.
                DataTable designed = null;
                string layout = null;
                messages = Answering(() =>
                {
                    config = new frmConfig(frmExportReport.GetSqliteConnection(), "管道表", "管道表");
                    config.Show();
                    var classes = Get<frmSelectionClass>(config, "frmSelectionClassPage");
                    // The reopened wizard must show the settings of all three pages as they were
                    // saved.
                    Assert.Equal("Type", classes.SelectClassName);
                    Assert.Equal("名称,规格", classes.TxtOutputFieldsText);
                    Assert.Equal("Qty <> '0'", classes.GetGridSelectedClass().Cell(1, 2).Text);
                    Click(config, "btnNext_Click");
                    var groups = Get<frmSelectionGroupField>(config, "frmSelectionGroupFieldPage");
                    Assert.Equal("规格", groups.GetGridGroup().Cell(1, 2).Text);
                    Click(config, "btnNext_Click");
                    Assert.True(Get<frmOtherSettings>(config, "frmOtherSettingsPage").CkbSubCountState);
                    // Next on the last page finishes the wizard and opens the designer, which the
                    // second callback answers.
                    Click(config, "btnNext_Click");
                }, designer =>
                {
                    // The designer's input table and layout path are read before it is closed.
                    designed = Get<DataTable>(designer, "dataTableInput");
                    layout = Get<string>(designer, "CurrentTemplateFile");
                    designer.Close();
                });
                Assert.Empty(messages);
                // Finishing closes and disposes the wizard.
                Assert.True(config.IsDisposed);
                // The designer's table holds the two output fields followed by 数量 and 序号.
                Assert.Equal(new[] { "名称", "规格", "数量", "序号" }, designed.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // The layout file sits under the work area's User folder and is named after the
                // template and its type.
                Assert.Equal(System.IO.Path.Combine(work.Dir, "User\\管道表_P3D.xml"), layout);
            }
        }
    }
}

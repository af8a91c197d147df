/*
 * Exercises the report designer PrintMain through the Designer helper. Templates are made by
 * typing into grid cells and clicking tool items, saved as XML, then reloaded, filled with
 * DataTable rows, previewed, exported or edited again. Each row's column-0 tag names its band. A
 * new sheet starts as one row each of TH, PH, DR, PF and TF, so inserting at row 3 gives a two-row
 * data band at rows 3 and 4. The dialog texts returned by Click show which message a step raised,
 * and an empty list means none did.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SOLRIFEN.Print;
using SOLRIFEN.Print.Resources;
using Xunit;

namespace Tests.Print
{
    public class PrintMainTests
    {
        /// <summary>
        /// These are the column names of every table built here. Design tables repeat them as their
        /// single row.
        /// </summary>
        static readonly string[] Cols = { "name", "qty" };

        // Saves a designer template: data band of two rows holding the given Field texts (the second one bold), a page foot text.
        static string SavedTemplate(string field1, string field2)
        {
            // Each template goes into its own new temp folder, so tests never share a template
            // file.
            var path = Designer.NewTemplatePath();
            using (var d = new Designer(Designer.Table(Cols, new[] { "name", "qty" }), path))
            {
                // Focusing row 3, the only data-band row, makes the inserted row join the data
                // band, which then covers rows 3 and 4.
                d.Grid.Cell(3, 1).SetFocus();
                d.Click("toolInsertRow");
                d.Grid.Cell(3, 1).Text = field1;
                d.Grid.Cell(4, 1).Text = field2;
                d.Grid.Cell(4, 1).SetFocus();
                // Bold is set only on row 4, so later tests can see whether the formatting follows
                // each copy of the second data row.
                d.Click("toolBold");
                // Row 5 is the page foot once the data band has two rows.
                d.Grid.Cell(5, 1).Text = "页脚";
                d.Click("toolSave");
            }
            return path;
        }

        [Fact]
        public void TemplateMadeWithPickerReloadsWithBandsAndFields()
        {
            var path = Designer.NewTemplatePath();
            using (var d = new Designer(Designer.Table(Cols, new[] { "name", "qty" }), path))
            {
                d.Grid.Cell(3, 1).SetFocus();
                d.Click("toolInsertRow");
                d.Grid.Cell(1, 1).Text = "材料表";
                d.Grid.Cell(4, 2).SetFocus();
                // The picker opens as a form owned by the designer and writes the chosen field
                // into the focused cell 4,2.
                d.Click("toolDataSource");

                var picker = (PrintDataSource)d.Form.OwnedForms[0];
                var tree = (TreeView)typeof(PrintDataSource).GetField("tvwDataSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(picker);
                // Node 0/0/1 is picked. The reload below shows that this choice gives the qty
                // Field formula.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[1];
                ((Button)typeof(PrintDataSource).GetField("btnOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(picker)).PerformClick();

                // Saving shows a message box whose text includes DPrint4. Click closes the box and
                // returns its text.
                Assert.Contains(ResStrs.DPrint4, d.Click("toolSave"));
            }

            // The reload passes columns but no rows, so only the template itself can restore the
            // bands and cell texts.
            using (var d = new Designer(Designer.Table(Cols), path))
            {
                Assert.Equal(new[] { "TH", "PH", "DR", "DR", "PF", "TF" }, d.BandTags());
                Assert.Equal("材料表", d.Grid.Cell(1, 1).Text);
                Assert.Equal("?qty@Field(qty)", d.Grid.Cell(4, 2).Text);
                Assert.Equal("qty", d.Grid.Cell(3, 2).Text);

                // the band sizes are taken from the loaded sheet, so a new page-head row keeps both data rows
                d.Grid.Cell(2, 1).SetFocus();
                d.Click("toolInsertRow");
                Assert.Equal(new[] { "TH", "PH", "PH", "DR", "DR", "PF", "TF" }, d.BandTags());
            }
        }

        [Fact]
        public void KeysTypedIntoDesignerCellsAreAllKept()
        {
            using (var d = new Designer(Designer.Table(Cols, new[] { "name", "qty" }), Designer.NewTemplatePath()))
            {
                d.Grid.Cell(1, 1).SetFocus();
                // '\r' is sent as Enter, which ends the edit. Both cells must keep all five
                // letters.
                d.Type("hello\r");
                d.Grid.Cell(1, 2).SetFocus();
                d.Type("world\r");
                Assert.Equal(new[] { "hello", "world" }, new[] { d.Grid.Cell(1, 1).Text, d.Grid.Cell(1, 2).Text });
            }
        }

        [Fact]
        public void LoadDataCopiesTheDataBandPerRowAndKeepsThePageFoot()
        {
            var path = SavedTemplate("?name@Field(name)", "?qty@Field(qty)");
            var dt = Designer.Table(Cols, new[] { "阀门", "2" }, new[] { "弯头", "5" }, new[] { "法兰", "7" });
            using (var d = new Designer(dt, path))
            {
                // No dialog is raised, because every Field in the template has a matching column.
                Assert.Empty(d.Click("toolLoadData"));

                // Three rows times a two-row data band give six DR rows. After loading, the total
                // foot comes before the page foot, the reverse of design order.
                Assert.Equal(new[] { "TH", "PH", "DR", "DR", "DR", "DR", "DR", "DR", "TF", "PF" }, d.BandTags());
                string[] filled = { "阀门", "2", "弯头", "5", "法兰", "7" };
                // The data rows alternate name and qty, one template row each: row 3 holds the
                // first record's name, row 4 its qty, and so on down to row 8.
                for (int i = 0; i < filled.Length; i++) Assert.Equal(filled[i], d.Grid.Cell(3 + i, 1).Text);
                // The page foot text moves to row 10, past the six data rows and the TF row.
                Assert.Equal("页脚", d.Grid.Cell(10, 1).Text);

                // Return goes back to the design sheet, with the Field formulas back in place of
                // the data.
                d.Click("toolReturn");
                Assert.Equal(new[] { "TH", "PH", "DR", "DR", "PF", "TF" }, d.BandTags());
                Assert.Equal("?name@Field(name)", d.Grid.Cell(3, 1).Text);
            }
        }

        [Fact]
        public void PrepareDataPreviewFillsEveryRowOfTheDataBand()
        {
            var path = SavedTemplate("?name@Field(name)", "?qty@Field(qty)");
            // PrepareDataPreview is called on a bare form with no designer shown, so it must load
            // and fill the template by itself.
            using (var pm = new PrintMain(Designer.Table(Cols, new[] { "阀门", "2" }, new[] { "弯头", "5" })))
            {
                Assert.NotNull(pm.PrepareDataPreview(path));
                string[] filled = { "阀门", "2", "弯头", "5" };
                for (int i = 0; i < filled.Length; i++) Assert.Equal(filled[i], pm.gridMain.Cell(3 + i, 1).Text);
                // The bold on template row 4 is copied to rows 4 and 6, the second row of each
                // record's copy.
                Assert.True(pm.gridMain.Cell(4, 1).Font.Bold);
                Assert.True(pm.gridMain.Cell(6, 1).Font.Bold);
            }
        }

        [Fact]
        public void EveryPreviewOfAFilledSheetKeepsAllTitleRowsAsTheTitle()
        {
            var path = SavedTemplate("?name@Field(name)", "?qty@Field(qty)");
            using (var d = new Designer(Designer.Table(Cols, new[] { "阀门", "2" }), path))
            {
                d.Grid.Cell(1, 1).SetFocus();
                // Inserting above row 1 makes the title head two rows, and both must end up in the
                // report title.
                d.Click("toolInsertRow");
                d.Grid.Cell(1, 1).Text = "Plant north";
                d.Grid.Cell(2, 1).Text = "Material list";
                Assert.Empty(d.Click("toolLoadData"));

                var text = typeof(FlexCell.ReportTitle).GetField("Text", BindingFlags.Instance | BindingFlags.NonPublic);
                for (int preview = 0; preview < 2; preview++)
                {
                    // Each preview raises only the DPrint54 message. Running the preview twice
                    // checks that the second run adds no title and moves no rows.
                    Assert.Equal(new[] { ResStrs.DPrint54 }, d.Click("toolPrintPreview"));
                    Assert.Equal(1, d.Grid.ReportTitles.Count());
                    // The title's private Text field is read by reflection. Runs of spaces are
                    // collapsed before comparing, so only the words of both title rows are
                    // checked.
                    Assert.Equal("Plant north Material list", string.Join(" ", ((string)text.GetValue(d.Grid.ReportTitles.Item(1))).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
                    // After each preview, grid row 2 holds the first data value.
                    Assert.Equal("阀门", d.Grid.Cell(2, 1).Text);
                }
            }
        }

        // Saves a designer template whose page head holds the given text and whose data band holds ?name@Field(name).
        static string PageHeadTemplate(string pageHead)
        {
            var path = Designer.NewTemplatePath();
            using (var d = new Designer(Designer.Table(Cols, new[] { "name", "qty" }), path))
            {
                // Row 2 is the page head of a new sheet, and row 3 is its only data row.
                d.Grid.Cell(2, 1).Text = pageHead;
                d.Grid.Cell(3, 1).Text = "?name@Field(name)";
                d.Click("toolSave");
            }
            return path;
        }

        [Fact]
        public void PageHeadMarkersAreBothReplacedAndTheTextKeepsItsCase()
        {
            var path = PageHeadTemplate("Page &P of &N");
            using (var pm = new PrintMain(Designer.Table(Cols, new[] { "阀门", "2" })))
            {
                // ExportReport returns an empty string here. The last two arguments supply the
                // page number and page count that fill &P and &N.
                Assert.Equal("", pm.ExportReport(Path.Combine(Path.GetDirectoryName(path), "r.xls"), path, false, false, "1", "3"));
                // Both markers are replaced, and the surrounding text keeps its case, giving "Page
                // 1 of 3".
                Assert.Equal("Page 1 of 3", pm.gridMain.Cell(2, 1).Text);
                Assert.Equal("阀门", pm.gridMain.Cell(3, 1).Text);
            }
        }

        [Fact]
        public void FormMadeWithoutATableFillsAPageHeadWithItsMarker()
        {
            var path = Designer.NewTemplatePath();
            using (var d = new Designer(Designer.Table(Cols, new[] { "name", "qty" }), path))
            {
                d.Grid.Cell(2, 1).Text = "第&P页";
                d.Click("toolSave");
            }
            using (var pm = new PrintMain())
            {
                // With no table given, the form still loads the template but leaves the &P marker
                // as typed.
                Assert.NotNull(pm.PrepareDataPreview(path));
                Assert.Equal("第&P页", pm.gridMain.Cell(2, 1).Text);
            }
        }

        [Fact]
        public void DeletingEveryRowOfABandKeepsOneRowAndLeavesTheOtherBands()
        {
            using (var d = new Designer(Designer.Table(Cols, new[] { "name", "qty" }), Designer.NewTemplatePath()))
            {
                d.Grid.Cell(3, 1).SetFocus();
                d.Click("toolInsertRow");
                d.Grid.Cell(3, 1).Text = "?name@Field(name)";
                d.Grid.Cell(5, 1).Text = "页脚";
                // Both data-band rows are selected, so the delete would empty the band.
                d.Grid.Range(3, 1, 4, 1).SelectCells();
                d.Click("toolDeleteRow");

                // One DR row is kept and holds the first row's text, and PF moves up to row 4.
                Assert.Equal(new[] { "TH", "PH", "DR", "PF", "TF" }, d.BandTags());
                Assert.Equal(new[] { "?name@Field(name)", "页脚" }, new[] { d.Grid.Cell(3, 1).Text, d.Grid.Cell(4, 1).Text });
            }
        }

        [Fact]
        public void NumericColumnsOfferTheMappingFormulasInThePicker()
        {
            var dt = new DataTable();
            dt.Columns.Add("name");
            // An int column makes qty numeric, which is the case this test covers.
            dt.Columns.Add("qty", typeof(int));
            dt.Rows.Add("阀门", 2);
            using (var d = new Designer(dt, Designer.NewTemplatePath()))
            {
                d.Grid.Cell(3, 1).SetFocus();
                d.Click("toolDataSource");

                var picker = (PrintDataSource)d.Form.OwnedForms[0];
                var tree = (TreeView)typeof(PrintDataSource).GetField("tvwDataSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(picker);
                // DPrint12 must appear among the children of the picker's first top-level node.
                Assert.Contains(ResStrs.DPrint12, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // The picker is closed by hand because no Click wrapper is watching for it here.
                picker.Close();
            }
        }

        [Fact]
        public void FieldMissingFromTheDataIsReportedAndDesignComesBack()
        {
            // The second Field names a column that is absent from the data table.
            var path = SavedTemplate("?name@Field(name)", "?weight@Field(weight)");
            using (var d = new Designer(Designer.Table(Cols, new[] { "阀门", "2" }), path))
            {
                // Loading reports DPrint29 for the missing field, and the sheet stays in its
                // design layout.
                Assert.Contains(ResStrs.DPrint29, d.Click("toolLoadData"));

                Assert.Equal(new[] { "TH", "PH", "DR", "DR", "PF", "TF" }, d.BandTags());
                Assert.Equal("?weight@Field(weight)", d.Grid.Cell(4, 1).Text);
                // Load data must be enabled again so the user can retry after fixing the template.
                Assert.True(d.Get<ToolStripItem>("toolLoadData").Enabled);
                // The sheet is drawn and edits are tracked again.
                Assert.True(d.Grid.AutoRedraw);
                Assert.False(d.Get<bool>("loadFlag"));
            }
        }

        [Fact]
        public void ColourSwatchesSetTextAndBackColourFromToolbarAndMenu()
        {
            using (var d = new Designer(Designer.Table(Cols, new[] { "name", "qty" }), Designer.NewTemplatePath()))
            {
                d.Grid.Cell(1, 1).SetFocus();
                // A swatch clicked in the list the item opened, as the mouse does it.
                Func<string, int, Color> pick = (item, swatch) =>
                {
                    var opener = d.Get<ToolStripDropDownItem>(item);
                    // The drop-down is shown first, as a mouse user would open it, before its item
                    // click is raised.
                    opener.ShowDropDown();
                    var clicked = opener.DropDown.Items[swatch];
                    // OnItemClicked is raised on the drop-down itself so that the form's handler
                    // for the list runs.
                    typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(opener.DropDown, new object[] { new ToolStripItemClickedEventArgs(clicked) });
                    opener.HideDropDown();
                    // Each swatch keeps its Color in Tag, and that colour is what the cell should
                    // receive.
                    return (Color)clicked.Tag;
                };
                // Swatch 3 of the toolbar item sets the fore colour, and swatch 5 of the menu item
                // sets the back colour, of cell 1,1.
                Assert.Equal(new[] { pick("toolColor", 3), pick("mnuBackColor", 5) }, new[] { d.Grid.Cell(1, 1).ForeColor, d.Grid.Cell(1, 1).BackColor });
            }
        }

        [Fact]
        public void TypedLettersGoToTheSelectedCellNotTheMenus()
        {
            using (var d = new Designer(Designer.Table(Cols, new[] { "name", "qty" }), Designer.NewTemplatePath()))
            {
                d.Grid.Cell(1, 1).SetFocus();
                // WM_CHAR 'E', the 编辑(&E) menu's letter, as the message loop offers it first.
                var m = Message.Create(d.Grid.Handle, 0x0102, (IntPtr)'E', IntPtr.Zero);
                // 0x0102 is WM_CHAR. PreProcessMessage returning false means the grid did not
                // consume the letter as a menu mnemonic.
                Assert.False(d.Grid.PreProcessMessage(ref m));
                // No top-level menu may have opened its drop-down in answer to the letter.
                Assert.DoesNotContain(d.Get<MenuStrip>("mnuStrip").Items.Cast<ToolStripMenuItem>(), item => item.DropDown.Visible);
            }
        }
    }
}

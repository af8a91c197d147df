/*
 * Opens the data viewer from the template wizard over a work area of generated rows, then drives
 * paging, the filter row, the shown-fields menu and copy through the viewer's handlers. The grid
 * keeps headers in row 0 and the filter row in row 1, so data starts at row 2, and a page of n
 * rows gives n+2 grid rows. Column 0 holds running row numbers.
 */
using System.Linq;
using System.Windows.Forms;
using eZReportor;
using Xunit;
using static Tests.Templates.TemplateWork;
using Grid = FlexCell.Grid;

namespace Tests.Templates
{
    [Collection("Report")]
    public class DataViewerTests
    {
        [Fact]
        public void DataButtonShowsTheTablesInPagesOf30WithFilterAndShownColumns()
        {
            string[] types = { "管道", "弯头", "法兰" };
            // 45 rows whose Type cycles through three values, so each value is held by 15 rows.
            using (var work = new TemplateWork(Enumerable.Range(0, 45).Select(i => new[] { "P" + i, types[i % 3] }), "Name", "Type"))
            {
                frmConfig config = ShowWizard();
                Click(config, "btnDisplayData_Click");
                var viewer = Get<frmDisplayData>(config, "fdd");
                Assert.True(Wait(() => viewer.Visible));
                Grid grid = Get<Grid>(viewer, "grid1");
                var page = Get<TextBox>(viewer, "textBox1");
                // 45 rows at 30 per page make two pages.
                Assert.Equal("/2", Get<Label>(viewer, "label1").Text);
                // Column 0 is skipped, and the eZGuid column follows the two given columns.
                Assert.Equal(new[] { "Name", "Type", Program.eZGuid }, Enumerable.Range(1, grid.Cols - 1).Select(c => grid.Cell(0, c).Text));
                // 30 data rows plus the header and filter rows.
                Assert.Equal(32, grid.Rows);
                Assert.Equal("P0", grid.Cell(2, 1).Text);

                Click(viewer, "btnNext_Click");
                Assert.Equal("2", page.Text);
                // The second page holds the remaining 15 rows, numbered from 31.
                Assert.Equal(17, grid.Rows);
                Assert.Equal(new[] { "31", "P30" }, new[] { grid.Cell(2, 0).Text, grid.Cell(2, 1).Text });

                // The page box: Enter goes to the typed page.
                page.Text = "1";
                // The handler is private, so it is found by reflection and given Enter as if typed
                // in the box.
                typeof(frmDisplayData).GetMethod("textBox1_KeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(viewer, new object[] { page, new KeyEventArgs(Keys.Return) });
                Assert.Equal("P0", grid.Cell(2, 1).Text);

                // The filter row: Enter keeps the rows whose Type is LIKE the text.
                grid.Cell(1, 2).Text = "管道";
                grid.Cell(1, 2).SetFocus();
                typeof(frmDisplayData).GetMethod("grid1_KeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(viewer, new object[] { grid, new KeyEventArgs(Keys.Return) });
                // Rows 0, 3, …, 42 match, 15 in all: one page, 17 grid rows, and the last data
                // row, P42, at grid row 16.
                Assert.Equal("/1", Get<Label>(viewer, "label1").Text);
                Assert.Equal(17, grid.Rows);
                Assert.Equal(new[] { "P0", "P3", "P42" }, new[] { grid.Cell(2, 1).Text, grid.Cell(3, 1).Text, grid.Cell(16, 1).Text });

                // The menu's shown fields: eZGuid unticked is hidden.
                Answering(() => Click(viewer, "tsmiDisplayFields_Click"), fields =>
                {
                    // Index 2 is the eZGuid field, the third column.
                    Get<CheckedListBox>(fields, "checkedListBox_fields").SetItemChecked(2, false);
                    Click(fields, "pushButton_ok_Click");
                });
                Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(c => grid.Column(c).Visible));

                // Copy puts the active cell's text on the clipboard.
                grid.Cell(3, 1).SetFocus();
                Click(viewer, "tsmiCopyData_Click");
                Assert.Equal("P3", Clipboard.GetText());
                config.Close();
                // Closing the wizard also disposes the viewer it opened.
                Assert.True(viewer.IsDisposed);
            }
        }

        [Fact]
        public void FilterTakesAColumnWhoseNameHasASpace()
        {
            // A column whose name holds a space must still work in the filter.
            using (var work = new TemplateWork(new[] { new[] { "P1", "12.5" }, new[] { "P2", "30" } }, "Name", "Floor Area"))
            {
                frmConfig config = ShowWizard();
                Click(config, "btnDisplayData_Click");
                var viewer = Get<frmDisplayData>(config, "fdd");
                Assert.True(Wait(() => viewer.Visible));
                Grid grid = Get<Grid>(viewer, "grid1");
                grid.Cell(1, 2).Text = "30";
                grid.Cell(1, 2).SetFocus();
                // No message may be raised. Only P2, with Floor Area 30, is left, giving 3 grid
                // rows.
                Assert.Empty(Answering(() => typeof(frmDisplayData).GetMethod("grid1_KeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(viewer, new object[] { grid, new KeyEventArgs(Keys.Return) })));
                Assert.Equal(3, grid.Rows);
                Assert.Equal("P2", grid.Cell(2, 1).Text);
                config.Close();
            }
        }
    }
}

/*
 * Drives the export page frmExportReport as a user would, on the folder Work.Create builds.
 * Private controls are read by field name through reflection, and clicks are raised through
 * Control.OnClick. Work.Answering fills in or closes each modal dialog a click opens. The export
 * tests read the written xls back through Work.Cell. The preview test checks the preview window's
 * grid and plays the viewer's end of the named pipe to catch the guid sent when a row is selected.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using eZReportor;
using Xunit;

namespace Tests.Export
{
    /// <summary>The export page's two jobs for the chosen template, through its buttons.</summary>
    public class ExportTests
    {
        /// <summary>
        /// Throws if no non-public instance field has this name, since GetField then gives null, so
        /// renaming a control breaks these tests here.
        /// </summary>
        static T Field<T>(frmExportReport page, string name)
        {
            return (T)typeof(frmExportReport).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
        }

        static void Click(frmExportReport page, string button)
        {
            // OnClick is protected, so it is called through reflection; it runs the button's Click
            // handlers directly.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(page, button), new object[] { EventArgs.Empty });
        }

        static Form Window(string title)
        {
            return Application.OpenForms.Cast<Form>().Single(f => f.Text == title);
        }

        [Fact]
        public void ExportWritesTheLayoutFilledWithTheReportRowsToTheChosenXls()
        {
            Work.Create(true, true);
            string file = Path.Combine(Program.WorkPath, "report.xls");
            using (var page = new frmExportReport())
            {
                Field<ListBox>(page, "listBox_templates").SelectedItem = "T1";
                Work.Answering(file, () => Click(page, "btnExport"));
            }

            // The title sits in sheet cell 0,0 and the column heads in row 1, one row and one
            // column before their places in the layout grid.
            Assert.Equal("材料表", Work.Cell(file, 0, 0));
            Assert.Equal(new[] { "类型", "规格", "名称", "数量", "序号" }, Enumerable.Range(0, 5).Select(c => Work.Cell(file, 1, c)));
            // Only the first five columns are compared, since the layout has no eZGuid column;
            // data rows start at sheet row 2, one per report row, with the subtotal and total rows
            // included.
            Assert.Equal(Work.Report.Select(r => r.Take(5).ToArray()),
                Enumerable.Range(2, Work.Report.Length).Select(r => Enumerable.Range(0, 5).Select(c => Work.Cell(file, r, c)).ToArray()));
        }

        [Fact]
        public void ExportOfAReportWithoutRowsSaysSoAndWritesNothing()
        {
            Work.Create(false, false);
            using (var connection = frmExportReport.GetSqliteConnection())
            {
                connection.Open();
                // Emptying pipe1 leaves the template no rows to report.
                new System.Data.SQLite.SQLiteCommand("DELETE FROM pipe1", connection).ExecuteNonQuery();
            }
            string file = Path.Combine(Program.WorkPath, "report.xls");
            using (var page = new frmExportReport())
            {
                Field<ListBox>(page, "listBox_templates").SelectedItem = "T1";
                // The save dialog, then the designer's own box (DPrint18) and no error box.
                Assert.Equal(new[] { Program.GetString("N177", "请选择导出位置"), SOLRIFEN.Print.Resources.ResStrs.DPrint30 },
                    Work.Answering(file, () => Click(page, "btnExport")));
            }
            // No file is written, although the save dialog was given a name.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void PreviewShowsTheLayoutsColumnsInOneWindowAndSendsTheSelectedRowsGuidToTheViewersPipe()
        {
            Work.Create(true, true);
            using (var page = new frmExportReport())
            {
                Field<ListBox>(page, "listBox_templates").SelectedItem = "T1";
                Click(page, "btnPreview");
                Form window = Window("T1");
                var grid = window.Controls.OfType<DoubleBufferedDataGridView>().Single();
                Assert.Equal(new[] { "类型", "规格", "名称", "数量", "序号" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(Work.Report.Length, grid.Rows.Count);

                string received = null;
                using (var server = new NamedPipeServerStream("eZWalkerPipe", PipeDirection.In))
                {
                    // Waiting for the connection on another thread lets the selection below, on
                    // the test thread, connect and write its line.
                    var reader = new Thread(() => { server.WaitForConnection(); received = new StreamReader(server).ReadLine(); });
                    reader.Start();
                    // Grid row 2 is the elbow E1, whose guid is g4 in Work.Report.
                    grid.Rows[2].Selected = true;
                    // Fails if the selection sends nothing within five seconds.
                    Assert.True(reader.Join(5000));
                }
                Assert.Equal("g4", received);

                // A second preview refills the open window; once it is closed, the next one opens a new window.
                Click(page, "btnPreview");
                Assert.Same(window, Window("T1"));
                window.Close();
                Click(page, "btnPreview");
                Assert.NotSame(window, Window("T1"));
                Window("T1").Close();
            }
        }
    }
}

/*
 * Sets up the data the export tests read and gives them helpers. Create points Program's static
 * language, WorkPath and DBName at a new temp folder and fills table pipe1 with eight nodes. It
 * also registers pipe1's columns in frmExportReport.splitedFiledSet and writes template T1 and its
 * FlexCell layout under User. This state is static, so each test calls Create first. Answering
 * runs an action while answering its modal dialogs, Cell reads one xls cell back, and Rows
 * flattens a DataTable for comparison with Report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eZReportor;
using FlexCell;
using NPOI.HSSF.UserModel;

namespace Tests.Export
{
    /// <summary>A work folder as a data load leaves it (pipe1 in the database), with template T1 in User\Map.xml and its layout User\T1_P3D.xml.</summary>
    internal static class Work
    {
        // eZGuid, Type, Size, Name
        static readonly string[][] Nodes =
        {
            new[] { "g1", "管道", "DN50", "P1" }, new[] { "g2", "管道", "DN50", "P1" }, new[] { "g3", "管道", "DN80", "P2" },
            new[] { "g4", "弯头", "DN50", "E1" }, new[] { "g5", "阀门", "DN80", "V1" }, new[] { "g6", "阀门", "DN50", "V2" },
            new[] { "g7", "阀门", "DN50", "V3" }, new[] { "g8", "其他", "DN10", "X1" },
        };

        // Pipes without DN80 and without a name; valves and elbows with their names. Grouped by type in the
        // wizard's custom order, sorted by size in reverse; merge rows on size.
        const string Map = @"<?xml version=""1.0"" encoding=""utf-8""?>
<CONFIG>
  <Template name=""T1"" type=""P3D"" filename=""T1"">
    <SelectedClass>Type</SelectedClass>
    <Fields>类型,Size,名称</Fields>
    <Classes>
      <Class name=""管道"" where=""[Size] &lt;&gt; 'DN80'"" classType="" ""><Field text=""类型"" name=""[Type]"" /><Field text=""Size"" name=""[Size]"" /><Field text=""名称"" name=""''"" /></Class>
      <Class name=""阀门"" where="""" classType="" ""><Field text=""类型"" name=""[Type]"" /><Field text=""Size"" name=""[Size]"" /><Field text=""名称"" name=""[Name]"" /></Class>
      <Class name=""弯头"" where="""" classType="" ""><Field text=""类型"" name=""[Type]"" /><Field text=""Size"" name=""[Size]"" /><Field text=""名称"" name=""[Name]"" /></Class>
    </Classes>
    <Setting name=""SubCount"" text=""{0}"" />
    <Setting name=""AllCount"" text=""{1}"" />
    <SortFieldData><Data name=""Size"" order=""1"" /></SortFieldData>
    <MergingData><Data name=""Size"" /></MergingData>
    <GroupField><Field name=""类型"" text=""类型"" disfield=""名称"" order=""0"" CustomOrder=""管道,弯头,三通,异径管,支管台,管帽,法兰,垫片,螺栓螺母,阀门,其他"" /></GroupField>
  </Template>
</CONFIG>";

        /// <summary>
        /// subCount and allCount become the 1 or 0 put into {0} and {1} of Map, which turns the
        /// subtotal rows and the total row on or off. Since Map goes through string.Format, any
        /// literal brace added to it must be doubled.
        /// </summary>
        public static void Create(bool subCount, bool allCount)
        {
            Program.mCurLanguage = "zh-CN";
            // A new Guid-named folder for each call keeps one test's database and files out of the
            // next test.
            Program.WorkPath = Path.Combine(Path.GetTempPath(), "export-" + System.Guid.NewGuid().ToString("N"));
            Program.DBName = "data.db";
            Directory.CreateDirectory(Path.Combine(Program.WorkPath, "User"));
            using (SQLiteConnection connection = frmExportReport.GetSqliteConnection())
            {
                connection.Open();
                new SQLiteCommand("CREATE TABLE pipe1 (\"eZGuid\" varchar(256), \"Type\" varchar(256), \"Size\" varchar(256), \"Name\" varchar(256))", connection).ExecuteNonQuery();
                foreach (string[] node in Nodes)
                {
                    var insert = new SQLiteCommand("INSERT INTO pipe1 VALUES (@g, @t, @s, @n)", connection);
                    insert.Parameters.AddWithValue("@g", node[0]);
                    insert.Parameters.AddWithValue("@t", node[1]);
                    insert.Parameters.AddWithValue("@s", node[2]);
                    insert.Parameters.AddWithValue("@n", node[3]);
                    insert.ExecuteNonQuery();
                }
            }
            // A single column set, the four columns of pipe1, mapped to 1.
            frmExportReport.splitedFiledSet = new Dictionary<List<string>, int> { { new List<string> { "eZGuid", "Type", "Size", "Name" }, 1 } };
            File.WriteAllText(Path.Combine(Program.WorkPath, "User", "Map.xml"), string.Format(Map, subCount ? 1 : 0, allCount ? 1 : 0));

            // Title, page head with the column names, one data row of Field cells.
            using (var grid = new Grid())
            {
                grid.Rows = 4;
                grid.Cols = 6;
                // Column 0 holds each row's tag: TH marks the title row, PH the page head and DR
                // the data row, while the content starts in column 1.
                grid.Cell(1, 0).Tag = "TH";
                grid.Cell(1, 1).Text = "材料表";
                grid.Cell(2, 0).Tag = "PH";
                grid.Cell(3, 0).Tag = "DR";
                string[] heads = { "类型", "规格", "名称", "数量", "序号" }, fields = { "类型", "size", "名称", "数量", "序号" };
                for (int c = 0; c < 5; c++)
                {
                    grid.Cell(2, c + 1).Text = heads[c];
                    // Each data cell reads "?name@Field(name)", for example "?数量@Field(数量)"; the
                    // field is "size" where the head shows 规格.
                    grid.Cell(3, c + 1).Text = "?" + fields[c] + "@Field(" + fields[c] + ")";
                }
                grid.ExportToXML(Path.Combine(Program.WorkPath, "User", "T1_P3D.xml"));
            }
        }

        // Runs act; a modal save dialog gets the file name and Save, any other modal form is closed. The titles seen are returned.
        public static List<string> Answering(string file, Action act)
        {
            var seen = new List<string>();
            // This is a Windows Forms timer: its Tick runs on this thread's message loop, which a
            // modal dialog's own loop keeps pumping while act waits in ShowDialog.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a copy first, because closing a form changes Application.OpenForms
                // during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen.Add(f.Text);
                    // A modal form with a button titled Save counts as the save dialog; any other
                    // modal form is closed after its title is noted.
                    var save = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                    if (save == null) { f.Close(); continue; }
                    // The file name box is the first plain ComboBox (subclasses excluded) whose
                    // text lacks "*.xls", which keeps the file type list out; First throws if none
                    // fits.
                    f.Controls.OfType<System.Windows.Forms.ComboBox>().First(c => c.GetType() == typeof(System.Windows.Forms.ComboBox) && !c.Text.Contains("*.xls")).Text = file;
                    save.PerformClick();
                }
            };
            timer.Start();
            // The timer is stopped in finally, so it cannot answer a later test's dialogs even
            // when act throws.
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        public static string Cell(string xls, int row, int col)
        {
            // Row and column are zero-based on the first sheet; a missing cell gives an empty
            // string.
            using (var stream = File.OpenRead(xls))
                return new HSSFWorkbook(stream).GetSheetAt(0).GetRow(row).GetCell(col)?.ToString() ?? "";
        }

        public static string[][] Rows(DataTable dt, int count)
        {
            // Each of the first count values is cast to string, so a value that is not a string,
            // such as DBNull, throws.
            return dt.Rows.Cast<DataRow>().Select(row => row.ItemArray.Take(count).Select(v => (string)v).ToArray()).ToArray();
        }

        // The report of T1 with subtotals and total: type, size, name, quantity, serial number, eZGuid.
        public static readonly string[][] Report =
        {
            new[] { "管道", "DN50", "", "2", "1", "g1" },
            new[] { "管道", "", "小计", "2", "", "" },
            new[] { "弯头", "DN50", "E1", "1", "2", "g4" },
            new[] { "弯头", "", "小计", "1", "", "" },
            new[] { "阀门", "DN80", "V1", "1", "3", "g5" },
            new[] { "阀门", "DN50", "V2", "1", "4", "g6" },
            new[] { "阀门", "", "V3", "1", "5", "g7" },
            new[] { "阀门", "", "小计", "3", "", "" },
            new[] { "", "", "合计", "6", "", "" },
        };
    }
}

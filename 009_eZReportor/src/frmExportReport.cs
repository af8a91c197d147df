using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace eZReportor
{
    /// <summary>
    /// The third page of the main window: report templates, export and preview over the loaded
    /// data.
    /// </summary>
    public partial class frmExportReport : Form
    {
        /// <summary>
        /// The final column names of the last data load.
        /// </summary>
        public static List<string> wlkxPropertyKey = new List<string>();

        /// <summary>
        /// The column groups of the last data load; each value is the number appended to "PIPE"
        /// to form the group's table name.
        /// </summary>
        public static Dictionary<List<string>, int> splitedFiledSet = new Dictionary<List<string>, int>();

        public frmExportReport()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "frmExportReport";
        }

        /// <summary>
        /// A new, unopened connection to the database of the current load; the caller opens and
        /// disposes it.
        /// </summary>
        public static SQLiteConnection GetSqliteConnection()
        {
            SQLiteConnectionStringBuilder sqlStringBuilder = new SQLiteConnectionStringBuilder {
                DataSource = Path.Combine(Program.WorkPath, Program.DBName),
                Password = "DB_PASSWORD_PLACEHOLDER",
                BinaryGUID = true
            };
            return new SQLiteConnection(sqlStringBuilder.ConnectionString);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using eZReportor;
using SOLRIFEN.Common;

namespace Tests.Templates
{
    /// <summary>
    /// A work folder with an empty User\Map.xml and a database loaded the way frmLoadData writes
    /// it (password connection, table pipe0 of varchar(256) columns, eZGuid included), wired into
    /// the statics a data load sets.
    /// </summary>
    internal sealed class TemplateWork : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ezr-templates-" + Guid.NewGuid().ToString("N"));

        public TemplateWork(IEnumerable<string[]> rows, params string[] fields)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "User"));
            File.WriteAllText(Path.Combine(Dir, "User", "Map.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<CONFIG>\n</CONFIG>\n");
            Program.WorkPath = Dir;
            Program.DBName = "model.db";
            Program.mCurLanguage = "zh-CN";
            Common.strLanguage = "zh-CN";
            var columns = new List<string>(fields) { Program.eZGuid };
            var groups = new Dictionary<List<string>, int> { { columns, 0 } };
            frmConfig.SplitField = columns;
            frmExportReport.wlkxPropertyKey = columns;
            frmExportReport.splitedFiledSet = groups;
            frmConfig.splitedFiledSet = groups;
            frmSelectionClass.splitedFiledSet = groups;
            using (SQLiteConnection connection = frmExportReport.GetSqliteConnection())
            {
                connection.Open();
                new SQLiteCommand("create table if not exists pipe0( " + string.Join(",", columns.ConvertAll(c => "\"" + c + "\" varchar(256)")) + " )", connection).ExecuteNonQuery();
                foreach (string[] row in rows)
                {
                    var insert = new SQLiteCommand("INSERT INTO PIPE0 (" + string.Join(",", columns.ConvertAll(c => "\"" + c + "\"")) + ") VALUES (" + string.Join(",", columns.ConvertAll(c => "@p" + columns.IndexOf(c))) + ")", connection);
                    for (int i = 0; i < fields.Length; i++)
                    {
                        insert.Parameters.AddWithValue("@p" + i, row[i]);
                    }
                    insert.Parameters.AddWithValue("@p" + fields.Length, Guid.NewGuid().ToString());
                    insert.ExecuteNonQuery();
                }
            }
        }

        public string MapFile
        {
            get { return Path.Combine(Dir, "User", "Map.xml"); }
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The wizard of a new template "T", shown with no message.
        /// </summary>
        public static frmConfig ShowWizard()
        {
            frmExportReport.AddTemplate("T");
            frmConfig config = null;
            Xunit.Assert.Empty(Answering(() =>
            {
                config = new frmConfig(frmExportReport.GetSqliteConnection(), "T", "T");
                config.Show();
            }));
            return config;
        }

        /// <summary>
        /// A private field of a form (its controls and pages).
        /// </summary>
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Runs a form's private event handler as its control would.
        /// </summary>
        public static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// Pumps messages until the condition holds (or five seconds pass).
        /// </summary>
        public static bool Wait(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>
        /// Runs an action; every modal window it opens is handed to answer (which closes it) and
        /// the texts of the message boxes shown (and the names of other windows, closed, when there is
        /// no answer) are returned. Message boxes are answered OK.
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer = null)
        {
            var messages = new List<string>();
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !seen.Add(form))
                    {
                        continue;
                    }
                    timer.Stop();
                    if (form is CMessageBox)
                    {
                        messages.Add(form.Controls.Find("labelText", true)[0].Text);
                        form.DialogResult = DialogResult.OK;
                    }
                    else if (answer == null)
                    {
                        messages.Add(form.GetType().Name);
                        form.Close();
                    }
                    else
                    {
                        answer(form);
                    }
                    timer.Start();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }
    }
}

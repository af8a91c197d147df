using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eZReportor;
using SOLRIFEN.Common;

namespace Tests.Load
{
    /// <summary>
    /// Sets up a work folder and the main window, and plays the user: clicks, and answers the
    /// modal boxes the pages open.
    /// </summary>
    static class LoadUi
    {
        // Two models: nodes with a GUID each, a property in two groups (Length), names needing
        // normalisation, a Correspondence rename (Material) and values to split (Size).
        public const string House =
            "MODELTEXT 1\n" +
            "node\tHouse\tg-house\n  group\tGeneral\n    prop\tName\tHouse\n    prop\tFloor Area\t120\n" +
            "  node\tFloor 1\tg-f1\n    group\tGeneral\n      prop\tName\tFloor 1\n" +
            "    node\tPipe-100\tg-p100\n      group\tGeneral\n        prop\tName\tPipe-100\n        prop\tSize\tDN50, DN80/DN100\n        prop\tMaterial\tSteel\n" +
            "      group\tBase\n        prop\tLength\t12\n      group\tGeom\n        prop\tLength\t120\n    end\n" +
            "    node\tPipe-101\tg-p101\n      group\tGeneral\n        prop\tName\tPipe-101\n        prop\tSize\tDN40\n    end\n" +
            "  end\n" +
            "end\n";
        public const string Plant =
            "MODELTEXT 1\n" +
            "node\tPlant\tg-plant\n  group\tGeneral\n    prop\tName\tPlant\n" +
            "  node\tPump-1\tg-pump1\n    group\tGeneral\n      prop\tName\tPump-1\n  end\n" +
            "  node\tPipe-200\tg-p200\n    group\tGeneral\n      prop\tName\tPipe-200\n  end\n" +
            "end\n";

        /// <summary>
        /// A fresh work folder, set as the program's, in Chinese (built-in texts); the parent holds
        /// Correspondence.xml renaming Material. The path keeps the program's backslash before the
        /// last part, which the rule file's path is cut at.
        /// </summary>
        public static string NewWork()
        {
            string root = Path.Combine(Path.GetTempPath(), "ezr-load-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "work", "User"));
            // The templates list Main copies into a new work folder, which the report page reads.
            File.Copy(Path.Combine(Program.AppPath, "Resource", "eZReportor", "zh-CN", "Map.xml"), Path.Combine(root, "work", "User", "Map.xml"));
            File.WriteAllText(Path.Combine(root, "Correspondence.xml"),
                "<correspondence><mapping><origin>Material</origin><new>PipeMaterial</new></mapping></correspondence>");
            Program.WorkPath = root + "\\work";
            Program.mCurLanguage = "zh-CN";
            Common.strLanguage = "zh-CN";
            Program.isDirectLoad = false;
            return root;
        }

        public static string Write(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        public static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found && (name == null || child.Name == name))
                {
                    return found;
                }
                T inner = Find<T>(child, name);
                if (inner != null)
                {
                    return inner;
                }
            }
            return null;
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Until disposed, hands each modal box that opens to answer (a KitDialog box, the rule
        /// list or a file dialog), which must close it.
        /// </summary>
        public static Timer Answer(Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal
                    && (f is KitDialog || f is frmDeleteRule || f.GetType().Name == "DialogForm"));
                if (box == null) return;
                timer.Stop();
                answer(box);
                timer.Start();
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers OK to every message box, typing name into an input box and ticking every rule
        /// in the rule list; a file dialog gets file.
        /// </summary>
        public static Timer AnswerOk(string name = null, string file = null)
        {
            return Answer(box =>
            {
                if (box.GetType().Name == "DialogForm")
                {
                    box.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    box.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    return;
                }
                if (box is frmDeleteRule)
                {
                    CheckedListBox list = Find<CheckedListBox>(box);
                    for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, true);
                    Click(Find<Control>(box, "pushButton_ok"));
                    return;
                }
                if (box is CInputBox)
                {
                    Find<TextBox>(box, "textBox").Text = name;
                }
                Click(Find<Control>(box, "btnOK"));
            });
        }

        /// <summary>
        /// The main window, shown, with its pages built the way Main builds them.
        /// </summary>
        public static frmMain ShowMain()
        {
            frmMain main = new frmMain(false, null);
            Program.myFrmMain = main;
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Browse (answering the file dialog with the path) and Load on the load-file page; the
        /// progress dialog closes by itself.
        /// </summary>
        public static void LoadModel(frmMain main, string path)
        {
            frmLoadFile page = Find<frmLoadFile>(main);
            using (AnswerOk(file: path))
            {
                Click(Find<Control>(page, "btnFileDir"));
                Click(Find<Control>(page, "btnLoadFile"));
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Direct load of House and Plant, as a .txt manifest in root lists them.
        /// </summary>
        public static void LoadHouseAndPlant(frmMain main, string root)
        {
            frmLoadFile loadFile = Find<frmLoadFile>(main);
            loadFile.ModelList = ModelManifestParser.Load(Write(root, "models.txt", Write(root, "house.wlkx", House) + "\n" + Write(root, "plant.wlk", Plant)));
            loadFile.btnClickLoadFile();
        }

        public static List<string[]> Rows(string table)
        {
            var builder = new SQLiteConnectionStringBuilder { DataSource = Path.Combine(Program.WorkPath, Program.DBName), Password = "DB_PASSWORD_PLACEHOLDER" };
            var rows = new List<string[]>();
            using (var connection = new SQLiteConnection(builder.ConnectionString))
            {
                connection.Open();
                using (var reader = new SQLiteCommand("select * from " + table, connection).ExecuteReader())
                {
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray());
                    while (reader.Read())
                    {
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i).ToString()).ToArray());
                    }
                }
            }
            return rows;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SOLRIFEN.Print;

namespace Tests.Print
{
    /// <summary>Opens PrintMain as eZReportor does and works it through its own menu and tool items.</summary>
    internal sealed class Designer : IDisposable
    {
        public readonly PrintMain Form;

        // A DataTable shaped as frmConfig.OpenTemplate makes it: string columns, lower-case names.
        public static DataTable Table(string[] columns, params string[][] rows)
        {
            var dt = new DataTable();
            foreach (var c in columns) dt.Columns.Add(c);
            foreach (var r in rows) dt.Rows.Add(r);
            return dt;
        }

        public Designer(DataTable dt, string template)
        {
            Form = new PrintMain(dt);
            Form.LoadXML(template);
            Form.Show();
            Application.DoEvents();
        }

        public FlexCell.Grid Grid { get { return Form.gridMain; } }

        public T Get<T>(string field)
        {
            return (T)typeof(PrintMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>Clicks a menu or tool item; texts of any modal box it opens are returned and the box is closed.</summary>
        public List<string> Click(string item)
        {
            return Dialogs.Closing(() => Get<ToolStripItem>(item).PerformClick());
        }

        /// <summary>Types as the keyboard does, a key at a time: its KeyDown and KeyPress go to the control holding the focus
        /// when it is pressed, and a text box there takes the character. '\r' is Enter.</summary>
        public void Type(string keys)
        {
            foreach (char ch in keys)
            {
                Control c = Form;
                while (!c.Focused) c = c.Controls.Cast<Control>().First(k => k.ContainsFocus);
                var down = new KeyEventArgs(ch == '\r' ? Keys.Enter : (Keys)char.ToUpperInvariant(ch));
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { down });
                var press = new KeyPressEventArgs(ch);
                if (!down.SuppressKeyPress) typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { press });
                if (!down.SuppressKeyPress && !press.Handled && c is TextBoxBase) ((TextBoxBase)c).SelectedText = ch.ToString();
                Application.DoEvents();
            }
        }

        public string[] BandTags()
        {
            var tags = new string[Grid.Rows - 1];
            for (int i = 1; i < Grid.Rows; i++) tags[i - 1] = Grid.Cell(i, 0).Tag;
            return tags;
        }

        public void Dispose()
        {
            Form.CellChanged = false;
            Form.Close();
            Form.Dispose();
        }

        public static string NewTemplatePath()
        {
            var dir = Path.Combine(Path.GetTempPath(), "print-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "T_P3D.xml");
        }
    }

    internal static class Dialogs
    {
        /// <summary>Runs act; every modal form it shows is read (caption and string fields) and closed.</summary>
        public static List<string> Closing(Action act)
        {
            var seen = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var open = new List<Form>();
                foreach (Form f in Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                {
                    if (!f.Modal || f.InvokeRequired) continue;
                    seen.Add(f.Text);
                    for (var t = f.GetType(); t != typeof(Form); t = t.BaseType)
                        foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                            if (fi.FieldType == typeof(string) && fi.GetValue(f) != null) seen.Add((string)fi.GetValue(f));
                    f.Close();
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }
    }
}

/*
 * Hosts SplitPropertyControl in a WinForms window. The language (default zh-CN) and the XML path
 * (default Localization.xml beside the executable) come from the arguments. The control, sized by
 * the base directory, XML path and property list it is given, is docked at the top. A read-only
 * text box fills the rest of the window and a button sits at the bottom. One print action is
 * shared by the button and the form's close event: it writes every MySplitData pair to both the
 * text box and the console.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CustomSplitPropertyControl;

namespace SplitPropertyExample
{
    /// <summary>
    /// A host form for SplitPropertyControl: SplitPropertyExample.exe [zh-CN|en-US] [localization.xml]
    /// "Show" prints what MySplitData holds; so does closing the window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Only "en-US" switches the "none" entry and the button caption to English; any other
            // value, such as "fr-FR", keeps the Chinese ones but is still passed to the control.
            string language = args.Length > 0 ? args[0] : "zh-CN";
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string xmlPath = args.Length > 1 ? args[1] : Path.Combine(baseDir, "Localization.xml");
            // The first entry is the control's "none" choice in each language.
            List<string> properties = new List<string> { language == "en-US" ? "NULL" : "无", "Name", "Description", "Tag" };

            Application.EnableVisualStyles();
            SplitPropertyControl control = new SplitPropertyControl(language, baseDir, xmlPath, properties);
            control.Dock = DockStyle.Top;

            Form form = new Form { Text = "SplitPropertyControl (" + language + ")", ClientSize = new Size(460, 220) };
            TextBox output = new TextBox { Name = "output", Multiline = true, ReadOnly = true, Dock = DockStyle.Fill };
            Button show = new Button { Text = language == "en-US" ? "Show" : "显示", Dock = DockStyle.Bottom };
            Action print = () =>
            {
                // The brackets make empty or blank values visible, for example "Name = []".
                string text = string.Join(Environment.NewLine, control.MySplitData.Select(p => p.Key + " = [" + p.Value + "]"));
                output.Text = text;
                Console.WriteLine(text);
            };
            show.Click += (s, e) => print();
            // WinForms docks controls in reverse order of addition, so the control (Top) and the
            // button (Bottom) take their space first and the text box, added first, fills what is
            // left.
            form.Controls.Add(output);
            form.Controls.Add(show);
            form.Controls.Add(control);
            // Closing prints once more so the final state still reaches the console after the
            // window is gone.
            form.FormClosed += (s, e) => print();
            Application.Run(form);
        }
    }
}

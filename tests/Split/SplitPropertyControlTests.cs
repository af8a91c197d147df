/*
 * Exercises the split-property control inside a shown WinForms host. Each test builds the control
 * with a language, a working folder, a localization XML and a property list. It then sets the
 * combo boxes and check box by name and reads the result from MySplitData, a string dictionary
 * keyed SplitProperty, FirstDelimiter, HasSecondDelimiter and SecondDelimiter. The property choice
 * and the second-delimiter box decide which other inputs are enabled. Each test instance gets its
 * own temporary folder for the XML and the log, removed together with the host form in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CustomSplitPropertyControl;
using Xunit;

namespace Tests.Split
{
    [Collection("Kit")]
    public class SplitPropertyControlTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh folder under the
        /// temp path. The control is given this folder and writes Log.txt into it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "split-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The first entry, "无", is the no-property choice. It is the default when first in the
        /// list, and choosing it disables the delimiter inputs.
        /// </summary>
        readonly List<string> properties = new List<string> { "无", "Name", "Tag" };
        Form host;

        public SplitPropertyControlTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            host?.Dispose();
            Directory.Delete(dir, true);
        }

        string Xml()
        {
            string path = Path.Combine(dir, "Localization.xml");
            // Only the three captions are supplied; the English delimiter names, such as "
            // (Space)", are not in this file.
            File.WriteAllText(path, "<L><SplitPropertyControl><string name='checkBox1.Text'>Second delimiter</string>" +
                "<string name='label1.Text'>Split property</string><string name='label2.Text'>Delimiter</string></SplitPropertyControl></L>");
            return path;
        }

        SplitPropertyControl Show(string language, string xml, Dictionary<string, string> saved = null, List<string> list = null)
        {
            SplitPropertyControl control = new SplitPropertyControl(language, dir, xml, list ?? properties);
            // Saved settings go in before the host form is shown.
            if (saved != null) control.MySplitData = saved;
            host = new Form();
            host.Controls.Add(control);
            host.Show();
            return control;
        }

        static T Get<T>(Control control, string name) where T : Control
        {
            // Find searches all nested controls, and Single fails the test if the name is missing
            // or occurs twice.
            return (T)control.Controls.Find(name, true).Single();
        }

        [Fact]
        public void NoChoice_GivesTheDefaults()
        {
            SplitPropertyControl control = Show("zh-CN", Xml());

            // With nothing chosen, the property is the list's first entry, both delimiters are the
            // space entry, and there is no second delimiter.
            Assert.Equal(new Dictionary<string, string> {
                { "SplitProperty", "无" }, { "FirstDelimiter", " (空格)" }, { "HasSecondDelimiter", "False" }, { "SecondDelimiter", " (空格)" } },
                control.MySplitData);
        }

        [Fact]
        public void PropertyAndFirstDelimiter_WithoutSecond()
        {
            SplitPropertyControl control = Show("zh-CN", Xml());
            Get<ComboBox>(control, "customComboBox1").SelectedItem = "Name";
            Get<ComboBox>(control, "comboBox2").SelectedItem = "/";

            Assert.Equal("Name", control.MySplitData["SplitProperty"]);
            Assert.Equal("/", control.MySplitData["FirstDelimiter"]);
            Assert.Equal("False", control.MySplitData["HasSecondDelimiter"]);
            // The check box opens as soon as a real property is chosen, but the second delimiter
            // box stays disabled until the box is ticked.
            Assert.True(Get<CheckBox>(control, "checkBox1").Enabled);
            Assert.False(Get<ComboBox>(control, "comboBox3").Enabled);
        }

        [Fact]
        public void SecondDelimiter_TickedAndChosen()
        {
            SplitPropertyControl control = Show("zh-CN", Xml());
            Get<ComboBox>(control, "customComboBox1").SelectedItem = "Tag";
            Get<CheckBox>(control, "checkBox1").Checked = true;
            Get<ComboBox>(control, "comboBox3").SelectedItem = ",";

            Assert.Equal("True", control.MySplitData["HasSecondDelimiter"]);
            Assert.Equal(",", control.MySplitData["SecondDelimiter"]);
            // HasSecondDelimiter must agree with the "True" string kept in the dictionary.
            Assert.True(control.HasSecondDelimiter);
            Assert.True(Get<ComboBox>(control, "comboBox3").Enabled);
        }

        [Fact]
        public void TypedDelimiter_IsTakenWhenThePointerLeaves()
        {
            SplitPropertyControl control = Show("zh-CN", Xml());
            ComboBox first = Get<ComboBox>(control, "comboBox2");
            // Typing sets Text, not SelectedItem. Raising MouseLeave through the protected
            // OnMouseLeave is what makes the control take the typed value.
            first.Text = "-";
            typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(first, new object[] { EventArgs.Empty });

            Assert.Equal("-", control.MySplitData["FirstDelimiter"]);
        }

        [Fact]
        public void RealFirstProperty_IsKeptAndItsDelimitersAreOpen()
        {
            // Without "无" in the list, the first real property is chosen by itself, and its
            // delimiter inputs start enabled.
            SplitPropertyControl control = Show("zh-CN", Xml(), list: new List<string> { "Name", "Tag" });

            Assert.Equal("Name", Get<ComboBox>(control, "customComboBox1").SelectedItem);
            Assert.Equal("Name", control.MySplitData["SplitProperty"]);
            Assert.True(Get<ComboBox>(control, "comboBox2").Enabled);
            Assert.True(Get<CheckBox>(control, "checkBox1").Enabled);
        }

        [Fact]
        public void NoneEntry_DisablesTheDelimiters()
        {
            SplitPropertyControl control = Show("zh-CN", Xml());
            ComboBox property = Get<ComboBox>(control, "customComboBox1");
            property.SelectedItem = "Name";
            // Going back from Name to "无" must close the inputs again, not merely leave them
            // closed from the start.
            property.SelectedItem = "无";

            Assert.False(Get<ComboBox>(control, "comboBox2").Enabled);
            Assert.False(Get<CheckBox>(control, "checkBox1").Enabled);
        }

        [Fact]
        public void SavedSettings_AreShownAgain_UnknownValuesAdded()
        {
            // The saved property "Extra" is not in the list, yet it must come back as the selected
            // item, as must both saved delimiters and the tick.
            SplitPropertyControl control = Show("zh-CN", Xml(), new Dictionary<string, string> {
                { "SplitProperty", "Extra" }, { "FirstDelimiter", ";" }, { "HasSecondDelimiter", "True" }, { "SecondDelimiter", "/" } });

            Assert.Equal("Extra", Get<ComboBox>(control, "customComboBox1").SelectedItem);
            Assert.Equal(";", Get<ComboBox>(control, "comboBox2").SelectedItem);
            Assert.Equal("/", Get<ComboBox>(control, "comboBox3").SelectedItem);
            Assert.True(Get<CheckBox>(control, "checkBox1").Checked);
        }

        [Fact]
        public void English_CaptionsComeFromTheXml()
        {
            SplitPropertyControl control = Show("en-US", Xml());

            Assert.Equal("Split property", Get<Label>(control, "label1").Text);
            Assert.Equal("Delimiter", Get<Label>(control, "label2").Text);
            Assert.Equal("Second delimiter", Get<CheckBox>(control, "checkBox1").Text);
            // The default first delimiter follows the language too: " (Space)" here, against "
            // (空格)" under zh-CN.
            Assert.Equal(" (Space)", control.MySplitData["FirstDelimiter"]);
        }

        [Fact]
        public void MissingXml_IsLogged_AndTheControlStillWorks()
        {
            // The control reports the missing file in a message box (a form of WinForms' own); it is closed here.
            Timer closer = new Timer { Interval = 100 };
            // A WinForms timer ticks on this thread's message loop, so it still fires while the
            // control's message box waits.
            closer.Tick += (s, e) =>
            {
                // Forms whose type is exactly Form, such as the host, and forms from other
                // assemblies are left open.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly == typeof(Form).Assembly && f.GetType() != typeof(Form)).ToArray()) f.Close();
            };
            closer.Start();
            SplitPropertyControl control = Show("en-US", Path.Combine(dir, "missing.xml"));
            // Once Show returns, the box has been closed, so the timer is released.
            closer.Dispose();
            Get<ComboBox>(control, "customComboBox1").SelectedItem = "Tag";

            // The failure is written to Log.txt in the folder given to the control, and the
            // control still records the chosen property.
            Assert.Contains("SplitPropertyControl Localization Fail!", File.ReadAllText(Path.Combine(dir, "Log.txt")));
            Assert.Equal("Tag", control.MySplitData["SplitProperty"]);
        }
    }
}

/*
 * Drives the main form's load page through its controls to check delimiter rules: saving,
 * exporting, deleting, importing and reselecting a named rule, keeping a property chosen in one
 * row out of the other row's list, and splitting a value into numbered fields. The UI tests open
 * the main form, load a model written into a fresh work folder, and close the form in finally.
 * SetRow fills a rule row the way a user would. The split test calls the page's non-public
 * SplitPropertyValue by reflection on a page that is never shown.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eZReportor;
using Xunit;

namespace Tests.Load
{
    /// <summary>
    /// xUnit runs tests that share the "Report" collection one after another, so these UI tests
    /// never overlap with TreeTests, which uses the same collection.
    /// </summary>
    [Collection("Report")]
    public class RuleTests
    {
        /// <summary>
        /// Picks the rule row's property and delimiters in its boxes, as a user does.
        /// </summary>
        public static void SetRow(Control page, string property, string first, string second)
        {
            SplitControl row = LoadUi.Find<SplitControl>(page);
            LoadUi.Find<ComboBox>(row, "comboBox_splitProperty").SelectedItem = property;
            LoadUi.Find<ComboBox>(row, "comboBox_dSplit").SelectedItem = first;
            // Passing null leaves the second box untouched, which the save test relies on to check
            // the box's default.
            if (second != null)
            {
                LoadUi.Find<ComboBox>(row, "comboBox_secondSplit").SelectedItem = second;
            }
        }

        [Fact]
        public void ARuleIsSavedExportedDeletedImportedAndSelected()
        {
            string root = LoadUi.NewWork();
            string exported = Path.Combine(root, "rule.json");
            // The test reads the saved rules from splitConfig in the new work folder, so saving
            // must write there.
            string config = Path.Combine(root, "splitConfig");
            frmMain main = LoadUi.ShowMain();
            try
            {
                LoadUi.LoadModel(main, LoadUi.Write(root, "house.wlkx", LoadUi.House));
                frmLoadData page = LoadUi.Find<frmLoadData>(main);
                ComboBox rules = LoadUi.Find<ComboBox>(page, "comboBox_rules");
                SetRow(page, "Size", ",", null);

                // The using scope covers the click, so the name prompt that the save button opens
                // is answered with R1.
                using (LoadUi.AnswerOk(name: "R1"))
                {
                    LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_splitConfigSave"));
                }
                // The untouched second box shows None, and None is what is saved.
                Assert.Contains("\"SecondDelimiter\": \"None\"", File.ReadAllText(config));
                // After saving, the rules box selects the new rule.
                Assert.Equal("R1", rules.Text);

                // The export prompt is answered with the path of the file to write.
                using (LoadUi.AnswerOk(file: exported))
                {
                    LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_splitConfigExport"));
                }
                Assert.Contains("\"ruleName\": \"R1\"", File.ReadAllText(exported));

                using (LoadUi.AnswerOk())
                {
                    LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_deleteRule"));
                }
                Assert.DoesNotContain("R1", File.ReadAllText(config));
                // After deleting, only the default entry is left, so R1 was the only other item.
                Assert.Equal(new[] { "自定义" }, rules.Items.Cast<string>().ToArray());

                // Importing the exported file brings R1 back, which shows that the export held the
                // whole rule and not just its name.
                using (LoadUi.AnswerOk(file: exported))
                {
                    LoadUi.Click(LoadUi.Find<Control>(page, "pushButton_splitConfigInport"));
                }
                Assert.Equal("R1", rules.Text);

                // Selecting the default entry clears the row's property to None, and reselecting
                // R1 applies its Size property again.
                rules.SelectedItem = "自定义";
                Assert.Equal("None", LoadUi.Find<SplitControl>(page).MySplitData["SplitProperty"]);
                rules.SelectedItem = "R1";
                Assert.Equal(new[] { "Size" }, page.GetCurrentSelectedSplitProperty().ToArray());
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void APropertyFreedInTheOtherRowComesBackToThisRowsList()
        {
            string root = LoadUi.NewWork();
            frmMain main = LoadUi.ShowMain();
            try
            {
                LoadUi.LoadModel(main, LoadUi.Write(root, "house.wlkx", LoadUi.House));
                frmLoadData page = LoadUi.Find<frmLoadData>(main);
                Control rows = LoadUi.Find<Control>(page, "panel_splitControlGroup");
                // This button on the first row adds a second row, which is looked up as
                // rows.Controls[1] below. DoEvents lets that work finish before the lookup.
                LoadUi.Click(LoadUi.Find<Control>(rows.Controls[0], "pushButton_func"));
                Application.DoEvents();
                ComboBox first = LoadUi.Find<ComboBox>(rows.Controls[0], "comboBox_splitProperty");
                ComboBox second = LoadUi.Find<ComboBox>(rows.Controls[1], "comboBox_splitProperty");
                // This snapshot of the second row's full list is compared against the list once
                // Size is freed again.
                string[] properties = second.Items.Cast<string>().ToArray();

                first.SelectedItem = "Size";
                // The click makes the second box rebuild its items from what the other rows
                // currently use.
                LoadUi.Click(second);
                Assert.DoesNotContain("Size", second.Items.Cast<string>());
                // The first row frees Size, so no row has a property; the second row offers it again.
                first.SelectedItem = "None";
                LoadUi.Click(second);
                // The list must match the snapshot both in content and in order.
                Assert.Equal(properties, second.Items.Cast<string>().ToArray());
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>
        /// The cases show that spaces around parts are trimmed ("a, b;c" gives a, b, c), that empty
        /// parts are kept (",x/y" gives "", x, y), that " (space)" names the space delimiter, and
        /// that eleven parts are cut to ten, dropping the eleventh.
        /// </summary>
        [Theory]
        [InlineData("a, b;c", ",", ";", "a|b|c")]
        [InlineData("a,,b", ",", "None", "a||b")]
        [InlineData(",x/y", ",", "/", "|x|y")]
        [InlineData("a b/c", " (space)", "/", "a|b|c")]
        [InlineData("1,2,3,4,5,6,7,8,9,10,11", ",", "None", "1|2|3|4|5|6|7|8|9|10")]
        public void AValueIsSplitIntoAtMostTenNumberedFields(string value, string first, string second, string expected)
        {
            LoadUi.NewWork();
            // HasSecondDelimiter follows from the second delimiter: "false" when it is None,
            // otherwise "true".
            var rule = new Dictionary<string, string> { { "FirstDelimiter", first }, { "SecondDelimiter", second }, { "HasSecondDelimiter", second == "None" ? "false" : "true" } };
            var fields = new Dictionary<string, string>();
            // The arguments go in an array so that whatever the method leaves in the fields slot
            // can be read back from arguments[3] after Invoke.
            object[] arguments = { "Size", value, rule, fields };
            using (frmLoadData page = new frmLoadData())
            {
                typeof(frmLoadData).GetMethod("SplitPropertyValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, arguments);
            }
            fields = (Dictionary<string, string>)arguments[3];
            // Looking up Size1 through SizeN, where N is fields.Count, checks that the keys are
            // numbered from 1 with no gaps.
            Assert.Equal(expected.Split('|'), Enumerable.Range(1, fields.Count).Select(i => fields["Size" + i]).ToArray());
        }
    }
}

/*
 * Runs the real Main once per language. An idle handler waits for the main form to show, records
 * whether the load-file page is visible and what its button says, then closes the form so Main
 * returns. XDG_DATA_HOME points to a new temp folder for the work files. The environment variable,
 * the language and the UI culture are restored in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eZReportor;
using Xunit;

namespace Tests.Report
{
    [Collection("Report")]
    public class StartTests
    {
        /// <summary>
        /// A depth-first search that returns the first control of type T under parent, or null if
        /// there is none.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found)
                {
                    return found;
                }
                T inner = Find<T>(child);
                if (inner != null)
                {
                    return inner;
                }
            }
            return null;
        }

        // A language other than zh-CN runs, and sets up the work folder, in English; with no
        // language given it runs in Chinese.
        [Theory]
        [InlineData("en-US", "Load")]
        [InlineData("fr-FR", "Load")]
        [InlineData(null, "加载")]
        public void FirstStartSetsUpWorkFolderAndOpensLoadFilePage(string language, string loadText)
        {
            string dataHome = Path.Combine(Path.GetTempPath(), "ezr-start-" + Guid.NewGuid().ToString("N"));
            string oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            var oldCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            bool pageShown = false;
            string loadButtonText = null;
            // The handler is declared before it is assigned so that the lambda can remove itself.
            EventHandler onIdle = null;
            onIdle = (s, e) =>
            {
                frmMain main = Program.myFrmMain;
                // Idle can fire before the main form exists or is shown; such calls return and
                // wait for a later one.
                if (main == null || !main.Visible)
                {
                    return;
                }
                // Unsubscribing at once ensures the page is read and the form closed only one
                // time.
                Application.Idle -= onIdle;
                frmLoadFile page = Find<frmLoadFile>(main);
                pageShown = page != null && page.Visible;
                loadButtonText = page?.Controls.Find("btnLoadFile", true).Cast<SOLRIFEN.Progress.pushButton>().Single().ButtonText;
                // Closing the main form ends Main's message loop, which lets the Invoke below
                // return.
                main.Close();
            };
            try
            {
                Application.Idle += onIdle;
                // Main is private, so it is invoked by reflection with the language as its only
                // argument, or with no arguments.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { language == null ? new string[0] : new[] { language } });

                Assert.True(pageShown);
                Assert.Equal(loadText, loadButtonText);
                Assert.StartsWith(dataHome, Program.WorkPath.Replace('\\', '/'));
                // The first start must have created the user map under the work path and the
                // correspondence file one folder above it.
                Assert.True(File.Exists(Path.Combine(Program.WorkPath, "User", "Map.xml")));
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(Program.WorkPath), "Correspondence.xml")));

                // In English a key missing from the resources gives the built-in default.
                if (language != null)
                {
                    Assert.Equal("缺少", Program.GetString("N999", "缺少"));
                }
                // Chinese gives the built-in default without a resource lookup.
                Program.mCurLanguage = "zh-CN";
                Assert.Equal("加载", Program.GetString("N223", "加载"));
            }
            finally
            {
                Application.Idle -= onIdle;
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
                // The static language is reset so later tests in the collection start in English.
                Program.mCurLanguage = "en-US";
                System.Threading.Thread.CurrentThread.CurrentUICulture = oldCulture;
                // A folder still in use is left behind rather than failing the test.
                try { Directory.Delete(dataHome, true); } catch (IOException) { }
            }
        }
    }
}

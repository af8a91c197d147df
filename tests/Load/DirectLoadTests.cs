/*
 * Checks start-up with a model manifest, and the manifest parser itself. RunMain calls the private
 * static Program.Main by reflection with a language and a manifest path, and points XDG_DATA_HOME
 * at a new temporary folder. While Main runs, it answers each message box with OK and records its
 * text, and an idle handler closes the main window once the load-data page is visible. Its finally
 * block removes the handler, restores the variable and resets Program.isDirectLoad, so the next
 * test starts from the same state. The other tests call ModelManifestParser.Load directly on JSON
 * and text lists written into a fresh work folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eZReportor;
using IntermediateFormat;
using Xunit;

namespace Tests.Load
{
    /// <summary>
    /// The Report collection keeps these classes from running in parallel, since they share
    /// Program's static fields.
    /// </summary>
    [Collection("Report")]
    public class DirectLoadTests
    {
        /// <summary>
        /// Runs Main as "eZReportor.exe zh-CN manifest" with a fresh data folder; seen gets the main
        /// window once a load-data page shows (then it is closed), and message boxes are answered.
        /// </summary>
        private static string RunMain(string manifest, Action<frmMain> seen)
        {
            string dataHome = Path.Combine(Path.GetTempPath(), "ezr-direct-" + Guid.NewGuid().ToString("N"));
            string oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            string shown = null;
            // This handler runs on each idle pass of the message loop. Once the load-data page is
            // visible, it hands the main window to seen and then closes it.
            EventHandler onIdle = (s, e) =>
            {
                frmMain main = Program.myFrmMain;
                frmLoadData page = main == null ? null : LoadUi.Find<frmLoadData>(main);
                if (page != null && page.Visible)
                {
                    seen(main);
                    main.Close();
                }
            };
            try
            {
                Application.Idle += onIdle;
                using (LoadUi.Answer(box => { shown = LoadUi.Find<Label>(box, "labelText").Text; LoadUi.Click(LoadUi.Find<Control>(box, "btnOK")); }))
                {
                    // Main is private and static, so it is called by reflection. The answer timer
                    // stays active for the whole call, so every box Main opens gets OK.
                    typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "zh-CN", manifest } });
                }
                // shown holds the text of the last box answered, or null if no box opened.
                return shown;
            }
            finally
            {
                Application.Idle -= onIdle;
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
                Program.isDirectLoad = false;
            }
        }

        [Fact]
        public void DirectLoadOpensEveryModelOfTheManifest()
        {
            string root = LoadUi.NewWork();
            string house = LoadUi.Write(root, "house.wlkx", LoadUi.House);
            string plant = LoadUi.Write(root, "plant.wlk", LoadUi.Plant);
            string manifest = LoadUi.Write(root, "models.json",
                "{\"schemaVersion\":1,\"models\":[{\"path\":\"" + house + "\",\"type\":\"wlkx\"},{\"path\":\"" + plant + "\",\"type\":\"WLK\"}]}");
            string[] roots = null;
            // The root node texts are read inside seen, before the window closes. The expected
            // order matches the manifest's order.
            RunMain(manifest, main => roots = LoadUi.Find<TreeView>(main).Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
            Assert.Equal(new[] { "House", "Plant" }, roots);
        }

        [Fact]
        public void ABadManifestIsReportedAndEndsTheProgram()
        {
            string root = LoadUi.NewWork();
            // Schema version 2 must be reported in a message box that shows the version, and the
            // load-data page must never appear.
            string manifest = LoadUi.Write(root, "models.json", "{\"schemaVersion\":2,\"models\":[]}");
            bool pageShown = false;
            string shown = RunMain(manifest, main => pageShown = true);
            Assert.Contains("版本: 2", shown);
            Assert.False(pageShown);
        }

        /// <summary>
        /// The cases are a missing schemaVersion, an empty models list, the types ifc and msv, and
        /// a blank path. {house} is replaced with a real file so that each case has only the one
        /// problem, which must raise InvalidDataException.
        /// </summary>
        [Theory]
        [InlineData("{\"models\":[{\"path\":\"{house}\",\"type\":\"wlkx\"}]}")]
        [InlineData("{\"schemaVersion\":1,\"models\":[]}")]
        [InlineData("{\"schemaVersion\":1,\"models\":[{\"path\":\"{house}\",\"type\":\"ifc\"}]}")]
        [InlineData("{\"schemaVersion\":1,\"models\":[{\"path\":\"{house}\",\"type\":\"msv\"}]}")]
        [InlineData("{\"schemaVersion\":1,\"models\":[{\"path\":\" \",\"type\":\"wlkx\"}]}")]
        public void AManifestWithoutVersionOneOrWithABadEntryIsRejected(string json)
        {
            string root = LoadUi.NewWork();
            string house = LoadUi.Write(root, "house.wlkx", LoadUi.House);
            string manifest = LoadUi.Write(root, "models.json", json.Replace("{house}", house));
            Assert.Throws<InvalidDataException>(() => ModelManifestParser.Load(manifest));
        }

        [Fact]
        public void ManifestPathsAreTrimmedAndMustExist()
        {
            string root = LoadUi.NewWork();
            string house = LoadUi.Write(root, "house.wlkx", LoadUi.House);
            // Spaces around the path and the type are trimmed, and the type is matched ignoring
            // case, so " Wlkx" gives WLKX.
            var item = ModelManifestParser.Load(LoadUi.Write(root, "ok.json", "{\"schemaVersion\":1,\"models\":[{\"path\":\"  " + house + " \",\"type\":\" Wlkx\"}]}")).Single();
            Assert.Equal((house, ModelFileType.WLKX), (item.Path, item.Type));
            // A path to a file that was never written raises FileNotFoundException rather than
            // InvalidDataException.
            Assert.Throws<FileNotFoundException>(() => ModelManifestParser.Load(LoadUi.Write(root, "gone.json", "{\"schemaVersion\":1,\"models\":[{\"path\":\"" + root + "/gone.wlkx\",\"type\":\"wlkx\"}]}")));
        }

        [Fact]
        public void LegacyListTakesTypesFromExtensionsAndSkipsBlankLines()
        {
            string root = LoadUi.NewWork();
            string house = LoadUi.Write(root, "house.wlkx", LoadUi.House);
            string plant = LoadUi.Write(root, "plant.wlk", LoadUi.Plant);
            // A .txt list holds one path per line. The blank line is skipped, leading spaces are
            // trimmed, and each type comes from its .wlkx or .wlk extension.
            var items = ModelManifestParser.Load(LoadUi.Write(root, "models.txt", house + "\n\n  " + plant + "\n"));
            Assert.Equal(new[] { ModelFileType.WLKX, ModelFileType.WLK }, items.Select(item => item.Type).ToArray());
            // The same kind of list with a .csv extension is not accepted and raises
            // InvalidDataException.
            Assert.Throws<InvalidDataException>(() => ModelManifestParser.Load(LoadUi.Write(root, "models.csv", house)));
        }
    }
}

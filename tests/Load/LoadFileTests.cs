/*
 * Checks the load-file page. Loading a model fills the static WlkxPropertyKey list and the
 * load-data tree, and the next load replaces both. A failed load is reported while the model
 * handle and tree from before are kept. The last two tests call the private
 * NormalizePropertyFields on a new frmLoadFile by reflection to check how raw property names
 * become column names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eZReportor;
using Xunit;

namespace Tests.Load
{
    [Collection("Report")]
    public class LoadFileTests
    {
        private static string[] Roots(frmMain main)
        {
            return LoadUi.Find<TreeView>(LoadUi.Find<frmLoadData>(main)).Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
        }

        [Fact]
        public void LoadingAModelCollectsItsFieldsAndTheNextModelReplacesIt()
        {
            string root = LoadUi.NewWork();
            string house = LoadUi.Write(root, "house.wlkx", LoadUi.House);
            string plant = LoadUi.Write(root, "plant.wlk", LoadUi.Plant);
            frmMain main = LoadUi.ShowMain();
            try
            {
                LoadUi.LoadModel(main, house);
                // Renamed by Correspondence.xml, normalised, and one column per group for Length.
                Assert.Equal(new[] { "Base_Length", "Floor_Area", "Geom_Length", "Name", "PipeMaterial", "Size" }, frmLoadData.WlkxPropertyKey);
                Assert.True(LoadUi.Find<frmLoadData>(main).Visible);
                Assert.Equal(new[] { "House" }, Roots(main));

                LoadUi.LoadModel(main, plant);
                // Plant has only Name properties, so no House field may remain.
                Assert.Equal(new[] { "Name" }, frmLoadData.WlkxPropertyKey);
                Assert.Equal(new[] { "Plant" }, Roots(main));
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void AFailedLoadIsReportedAndKeepsTheLoadedModel()
        {
            string root = LoadUi.NewWork();
            string house = LoadUi.Write(root, "house.wlkx", LoadUi.House);
            // The file stops after a node with an empty GUID and has no end, so its load must
            // fail.
            string broken = LoadUi.Write(root, "broken.msv", "MODELTEXT 1\nnode\tOpen\t\n");
            frmMain main = LoadUi.ShowMain();
            try
            {
                LoadUi.LoadModel(main, house);
                IntPtr scene = frmLoadData.WlkxModelHandler.Single();
                string shown = null;
                // The ?? keeps the text already recorded when a later box has no labelText.
                using (LoadUi.Answer(box => { shown = LoadUi.Find<Label>(box, "labelText")?.Text ?? shown; LoadUi.Click(LoadUi.Find<Control>(box, "btnOK")); }))
                {
                    LoadUi.Find<frmLoadFile>(main).ModelList = new List<ModelLoadItem> { new ModelLoadItem(broken, IntermediateFormat.ModelFileType.MSV) };
                    LoadUi.Find<frmLoadFile>(main).btnClickLoadFile();
                }
                Assert.Contains(broken, shown);
                // After the failure, the same scene handle and the same root must still be there.
                Assert.Equal(scene, frmLoadData.WlkxModelHandler.Single());
                Assert.Equal(new[] { "House" }, Roots(main));
            }
            finally
            {
                main.Close();
            }
        }

        private static List<string> Normalize(params string[] names)
        {
            // The method is private, so it is invoked by reflection, and PropertyFields is read
            // from its result by name.
            object result = typeof(frmLoadFile).GetMethod("NormalizePropertyFields", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new frmLoadFile(), new object[] { names });
            return (List<string>)result.GetType().GetProperty("PropertyFields").GetValue(result);
        }

        [Fact]
        public void PropertyNamesAreNormalisedRenamedAndMadeUniqueIgnoringCase()
        {
            LoadUi.NewWork();
            // "Floor - Area" becomes Floor_Area, "3F" gets a leading underscore, "3层" becomes _3_层
            // and Material is renamed. "Price$" and the empty name give no column. Area, AREA and
            // area0 clash when case is ignored, so Area and AREA take the suffixes 2 and 1.
            var fields = Normalize("Floor - Area", "3F", "3层", "Material", "Price$", "Area", "AREA", "area0", "");
            var expected = new[] { "Floor_Area", "_3F", "_3_层", "PipeMaterial", "Area2", "AREA1", "area0" };
            // The fields are expected in ordinal order.
            Assert.Equal(expected.OrderBy(name => name, StringComparer.Ordinal), fields);
        }

        [Fact]
        public void TwoPropertiesEndingWithOneColumnNameFailTheLoad()
        {
            LoadUi.NewWork();
            // "a b" and "a-b" must end as one column name and fail. The InvalidOperationException
            // arrives wrapped in TargetInvocationException because the call goes through
            // reflection.
            var error = Assert.Throws<TargetInvocationException>(() => Normalize("a b", "a-b"));
            Assert.IsType<InvalidOperationException>(error.InnerException);
        }
    }
}

using System.IO;
using eZReportor;
using SOLRIFEN.Print;
using SOLRIFEN.Print.Resources;
using Xunit;

namespace Tests.Export
{
    /// <summary>SOLRIFEN.Print's public calls meant for callers, on a PrintMain made with the report rows.</summary>
    public class PrintMainCallsTests
    {
        [Fact]
        public void ExportWithItsDialogsAndPreviewWorkWhenCalled()
        {
            Work.Create(true, true);
            string layout = frmExportReport.GetLayoutFile("T1");
            string filled = Path.Combine(Program.WorkPath, "filled.xls"), again = Path.Combine(Program.WorkPath, "again.xls");
            using (var pm = new PrintMain(frmExportReport.GetReportRows("T1")))
            {
                // ExportReport(template, dir) fills the layout and asks where to write; ExportReport() writes the grid as it is.
                Work.Answering(filled, () => pm.ExportReport(layout, Program.WorkPath));
                Work.Answering(again, () => pm.ExportReport());
            }
            // Both write row 0 and column 0 as well, so a sheet cell stands where its grid cell does.
            Assert.Equal("V2", Work.Cell(filled, 8, 3));
            Assert.Equal("合计", Work.Cell(again, 11, 3));

            using (var pm = new PrintMain(frmExportReport.GetReportRows("T1")))
            {
                Assert.Equal(new[] { ResStrs.DPrint54 }, Work.Answering(null, () => pm.PrintPreview(layout)));
                // the title row went into the preview's page title
                Assert.Equal("V2", pm.gridMain.Cell(7, 3).Text);
            }
        }
    }
}

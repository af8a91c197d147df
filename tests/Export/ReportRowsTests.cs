/*
 * Checks the DataTable that frmExportReport.GetReportRows builds from template T1, and the one
 * ReportRows.Build builds from a template element. Each table holds the template's field columns,
 * then quantity, serial number and eZGuid.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Xml;
using eZReportor;
using Xunit;

namespace Tests.Export
{
    public class ReportRowsTests
    {
        [Fact]
        public void RowsFollowTheTemplatesClassesCountGroupsSortSubtotalsAndMerges()
        {
            Work.Create(true, true);
            DataTable dt = frmExportReport.GetReportRows("T1");

            Assert.Equal(new[] { "类型", "size", "名称", "数量", "序号", "eZGuid" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // With subtotals and a total, the rows must equal Work.Report exactly, in all six
            // columns.
            Assert.Equal(Work.Report, Work.Rows(dt, 6));
        }

        [Fact]
        public void WithoutSubtotalAndTotalThereAreNoSumRowsAndNoMerging()
        {
            Work.Create(false, false);
            // Pipes g1 and g2 share the type, the size DN50 and the empty name, so they make one
            // row with quantity 2. Pipe g3 fails [Size] <> 'DN80', and g8's type has no class.
            // Types follow the custom order and sizes fall from DN80 to DN50. V3 keeps DN50 here
            // because nothing is merged.
            Assert.Equal(new[]
            {
                new[] { "管道", "DN50", "", "2", "1" },
                new[] { "弯头", "DN50", "E1", "1", "2" },
                new[] { "阀门", "DN80", "V1", "1", "3" },
                new[] { "阀门", "DN50", "V2", "1", "4" },
                new[] { "阀门", "DN50", "V3", "1", "5" },
            }, Work.Rows(frmExportReport.GetReportRows("T1"), 5));
        }

        [Fact]
        public void FieldsSplitOverSeveralTablesAreJoinedOnTheGuid()
        {
            Work.Create(false, false);
            using (SQLiteConnection connection = frmExportReport.GetSqliteConnection())
            {
                connection.Open();
                // Weight exists only in pipe2, and only for g4.
                new SQLiteCommand("CREATE TABLE pipe2 (\"eZGuid\" varchar(256), \"Weight\" varchar(256)); INSERT INTO pipe2 VALUES ('g4', '7.5')", connection).ExecuteNonQuery();
                var doc = new XmlDocument();
                doc.LoadXml("<Template><SelectedClass>Type</SelectedClass><Classes><Class name='弯头' where='[Weight] > 7'>"
                    + "<Field text='Name' name='[Name]' /><Field text='Weight' name='[Weight]' /></Class></Classes></Template>");
                // Only E1 passes [Weight] > 7; its row reads name, weight, quantity 1, serial 1
                // and guid g4.
                DataTable dt = ReportRows.Build(connection, doc.DocumentElement, new List<int> { 1, 2 });
                Assert.Equal(new[] { new[] { "E1", "7.5", "1", "1", "g4" } }, Work.Rows(dt, 5));
            }
        }
    }
}

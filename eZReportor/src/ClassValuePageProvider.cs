/*
 * Counts and pages through the distinct, non-blank values of one column in a SQLite table whose
 * name is "pipe" followed by a table index. A ClassValueQuerySpec carries the version, table
 * index, column name and page size. CountValues and LoadPage both wrap the same DISTINCT subquery
 * from BuildDistinctSql, so the total and the pages cover the same set of values. LoadPage returns
 * a ClassValuePage that carries the spec's version forward and records where the page starts. Each
 * call opens and disposes its own connection from frmExportReport.GetSqliteConnection.
 */
using System;
using System.Collections.Generic;

namespace eZReportor
{
    /// <summary>
    /// Values are set once in the constructor and never change afterwards. Version is only copied
    /// onto each loaded page.
    /// </summary>
    internal sealed class ClassValueQuerySpec
    {
        public ClassValueQuerySpec(int version, int tableIndex, string className, int pageSize)
        {
            Version = version;
            TableIndex = tableIndex;
            ClassName = className;
            PageSize = pageSize;
        }

        public int Version { get; private set; }

        public int TableIndex { get; private set; }

        public string ClassName { get; private set; }

        public int PageSize { get; private set; }
    }

    /// <summary>
    /// FirstItemIndex is pageIndex * PageSize; for example, page 3 with a page size of 50 starts at
    /// item 150.
    /// </summary>
    internal sealed class ClassValuePage
    {
        public ClassValuePage(int version, int pageIndex, int firstItemIndex, string[] values)
        {
            Version = version;
            PageIndex = pageIndex;
            FirstItemIndex = firstItemIndex;
            Values = values;
        }

        public int Version { get; private set; }

        public int PageIndex { get; private set; }

        public int FirstItemIndex { get; private set; }

        public string[] Values { get; private set; }
    }

    internal sealed class ClassValuePageProvider
    {
        public long CountValues(ClassValueQuerySpec query)
        {
            string distinctSql = BuildDistinctSql(query);
            // Counting over the DISTINCT subquery counts unique values, not table rows.
            string countSql = "SELECT COUNT(*) FROM (" + distinctSql + ") AS DistinctValues";
            using (System.Data.SQLite.SQLiteConnection connection = frmExportReport.GetSqliteConnection())
            {
                connection.Open();
                using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(countSql, connection))
                {
                    return Convert.ToInt64(command.ExecuteScalar());
                }
            }
        }

        public ClassValuePage LoadPage(ClassValueQuerySpec query, int pageIndex)
        {
            // The product is computed as long so it cannot wrap before the check; for example,
            // 50,000,000 * 100 = 5,000,000,000 is above int.MaxValue and throws instead of turning
            // negative.
            long offsetLong = (long)pageIndex * query.PageSize;
            if (offsetLong > int.MaxValue)
            {
                throw new InvalidOperationException("Class value page offset exceeds Int32.MaxValue.");
            }

            string distinctSql = BuildDistinctSql(query);
            // ORDER BY Value gives every call the same ordering, so LIMIT/OFFSET pages neither
            // overlap nor skip values.
            string pageSql = "SELECT Value FROM (" + distinctSql + ") AS DistinctValues ORDER BY Value LIMIT @limit OFFSET @offset";
            List<string> values = new List<string>(query.PageSize);
            using (System.Data.SQLite.SQLiteConnection connection = frmExportReport.GetSqliteConnection())
            {
                connection.Open();
                using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(pageSql, connection))
                {
                    command.Parameters.AddWithValue("@limit", query.PageSize);
                    command.Parameters.AddWithValue("@offset", offsetLong);
                    using (System.Data.SQLite.SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // NULLs are filtered out by the subquery, so every value read here can
                            // be turned into text.
                            values.Add(reader.GetValue(0).ToString());
                        }
                    }
                }
            }

            // The earlier check keeps offsetLong within int range, so this cast cannot truncate.
            // The last page may hold fewer than PageSize values, and a page past the end holds
            // none.
            return new ClassValuePage(query.Version, pageIndex, (int)offsetLong, values.ToArray());
        }

        /// <summary>
        /// The filter drops NULLs and values that are empty after TRIM. The column and table names
        /// are quoted into the text rather than bound as parameters, because SQL parameters cannot
        /// stand for identifiers.
        /// </summary>
        private static string BuildDistinctSql(ClassValueQuerySpec query)
        {
            string column = QuoteIdentifier(query.ClassName);
            string table = QuoteIdentifier("pipe" + query.TableIndex.ToString());
            return "SELECT DISTINCT " + column + " AS Value FROM " + table + " WHERE " + column + " IS NOT NULL AND TRIM(" + column + ") <> ''";
        }

        /// <summary>
        /// Wraps the name in double quotes and doubles any embedded quote; for example, a"b becomes
        /// "a""b".
        /// </summary>
        private static string QuoteIdentifier(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }
}

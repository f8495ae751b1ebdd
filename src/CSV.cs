using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace SharePointUserRights
{
    /// <summary>
    /// Writes a DataTable to a CSV file: a header line of the column names, then one line per row.
    /// </summary>
    internal static class CSV
    {
        /// <summary>
        /// A null separator means ';'.
        /// </summary>
        public static void SaveDataTableToCsvFile(string fileName, DataTable table, string separator)
        {
            if (separator == null) separator = ";";
            using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                writer.WriteLine(String.Join(separator, table.Columns.Cast<DataColumn>().Select(c => Field(c.ColumnName, separator))));
                foreach (DataRow row in table.Rows)
                {
                    writer.WriteLine(String.Join(separator, row.ItemArray.Select(v => Field(Convert.ToString(v), separator))));
                }
            }
        }

        /// <summary>
        /// A field that holds the separator, a quote or a line break is quoted, its quotes doubled.
        /// </summary>
        private static string Field(string value, string separator)
        {
            if (!value.Contains(separator) && value.IndexOfAny(new[] { '"', '\r', '\n' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}

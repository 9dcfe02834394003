// Replaces the DotNetExtender library (no registry serves it): only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace DotNetExtender.Data
{
	public static class Csv
	{
		/// <summary>
		/// 表をCSV形式で保存する（見出し行のあとに各行、CRLF区切り）
		/// </summary>
		public static void SaveCsv(DataTable table, string path, Encoding encoding)
		{
			List<DataColumn> columns = new List<DataColumn>();
			foreach (DataColumn c in table.Columns) {
				if (c.ColumnMapping != MappingType.Hidden) {
					columns.Add(c);
				}
			}
			using (StreamWriter writer = new StreamWriter(path, false, encoding)) {
				writer.NewLine = "\r\n";
				List<string> fields = new List<string>();
				foreach (DataColumn c in columns) {
					fields.Add(Quote(c.ColumnName));
				}
				writer.WriteLine(string.Join(",", fields.ToArray()));
				foreach (DataRow row in table.Rows) {
					fields.Clear();
					foreach (DataColumn c in columns) {
						fields.Add(row.IsNull(c) ? "" : Quote(row[c].ToString()));
					}
					writer.WriteLine(string.Join(",", fields.ToArray()));
				}
			}
		}

		private static string Quote(string s)
		{
			if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0) {
				return s;
			}
			return "\"" + s.Replace("\"", "\"\"") + "\"";
		}
	}
}

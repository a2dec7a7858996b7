using OfficeOpenXml;
using System.Data;
using System.IO;

namespace ToolBox.Common
{
	public static class EPPlusHelper
	{
		/// <summary>
		/// 导出Excel: one header row (none when headers is empty), then one row per array.
		/// </summary>
		public static void ExpropToExcel(string path, List<string> headers, List<string[]> rows)
		{
			using (var package = new ExcelPackage(new FileInfo(path)))
			{
				var sheet = package.Workbook.Worksheets.Add("Sheet1");
				int row = 1;
				if (headers != null && headers.Count > 0)
				{
					for (int i = 0; i < headers.Count; i++)
					{
						sheet.Cells[row, i + 1].Value = headers[i];
					}
					row++;
				}
				foreach (var values in rows)
				{
					for (int i = 0; i < values.Length; i++)
					{
						sheet.Cells[row, i + 1].Value = values[i];
					}
					row++;
				}
				package.Save();
			}
		}

		/// <summary>
		/// 读取Excel: every row of the first sheet (the first row too) as text. A .csv file is split
		/// at commas, a .txt file gives one cell per line.
		/// </summary>
		public static DataTable LoadExcel(string path)
		{
			var table = new DataTable();
			var extension = Path.GetExtension(path).ToLower();
			if (extension == ".csv" || extension == ".txt")
			{
				foreach (var line in File.ReadAllLines(path))
				{
					if (!string.IsNullOrWhiteSpace(line))
					{
						AddRow(table, extension == ".csv" ? line.Split(',') : new[] { line.Trim() });
					}
				}
				return table;
			}
			using (var package = new ExcelPackage(new FileInfo(path)))
			{
				var sheet = package.Workbook.Worksheets.FirstOrDefault();
				if (sheet == null || sheet.Dimension == null)
				{
					return table;
				}
				for (int row = sheet.Dimension.Start.Row; row <= sheet.Dimension.End.Row; row++)
				{
					var cells = new List<string>();
					for (int col = 1; col <= sheet.Dimension.End.Column; col++)
					{
						cells.Add(sheet.Cells[row, col].Text);
					}
					AddRow(table, cells.ToArray());
				}
			}
			return table;
		}

		private static void AddRow(DataTable table, string[] cells)
		{
			while (table.Columns.Count < cells.Length)
			{
				table.Columns.Add();
			}
			table.Rows.Add(cells);
		}
	}
}

using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace ToolBox.Host.View.AliFenXiaoView
{
    public static class CsvHelper
    {
        /// <summary>
        /// Creates basePath when missing but writes to path, so path should lie under basePath.
        /// Each item becomes one UTF-8 line, and an existing file is replaced.
        /// </summary>
        public static void SaveCSVOrTxt(List<string> list, string path, string basePath)
        {
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }

            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            //开始写入
            foreach (var item in list)
            {
                sw.WriteLine(item);
            }

            //清空缓冲区
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// 创建一个csv文件，文件已存在时覆盖
        /// </summary>
        /// <param name="dt">写入数据表格</param>
        /// <param name="fullFileName">完整文件名全路径</param>
        /// <returns></returns>
        public static bool SaveCSV(DataTable dt, string fullFileName)
        {
            // Names and values are joined with commas; one holding a comma or a quote is written in
            // quotes (see CsvValue), so OpenCSV reads it back as one column.
            FileStream fs = new FileStream(fullFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            string data = "";
            //写出列名称
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                data += CsvValue(dt.Columns[i].ColumnName.ToString());
                if (i < dt.Columns.Count - 1)
                {
                    data += ",";
                }
            }
            sw.WriteLine(data);
            //写出各行数据
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                data = "";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    data += CsvValue(dt.Rows[i][j].ToString());
                    if (j < dt.Columns.Count - 1)
                    {
                        data += ",";
                    }
                }
                sw.WriteLine(data);
            }
            sw.Close();
            fs.Close();
            // Always returns true; any failure surfaces as an exception.
            return true;
        }

        /// <summary>
        /// 读csv文件到DataTable
        /// </summary>
        /// <param name="fullFileName">csv文件的完整路径文件名</param>
        /// <returns></returns>
        public static DataTable OpenCSV(string fullFileName)
        {
            return OpenCSV(fullFileName, 0, 0, 0, 0, true);
        }

        /// <summary>
        /// 读csv文件到DataTable
        /// </summary>
        /// <param name="fullFileName">csv文件的完整路径文件名</param>
        /// <param name="firstRow">从第几行开始读数据</param>
        /// <param name="firstColumn">从第几列开始读数据</param>
        /// <param name="getRows">读几行</param>
        /// <param name="getColumns">读几列</param>
        /// <param name="haveTitleRow">是否有标题行</param>
        /// <returns></returns>
        public static DataTable OpenCSV(string fullFileName, short firstRow = 0, short firstColumn = 0,
                                                            short getRows = 0, short getColumns = 0, bool haveTitleRow = true)
        {
            DataTable dt = new DataTable();
            using FileStream fs = new FileStream(fullFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // On .NET 8 Encoding.Default is UTF-8, matching what the save methods write.
            using StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
            String fileRecord;
            String[] csvData;
            int columnQuantity = 0;
            bool firstRowFlag = false;
            int j = 1;//读取的代码行
            if (firstRow > 0)
            {
                // firstRow counts from 1. A value of 3 skips two lines, and 0 or 1 both start at
                // the first line.
                for (int i = 1; i < firstRow; i++)
                {
                    sr.ReadLine();//定位到规定行
                }
            }
            while ((fileRecord = sr.ReadLine()) != null)
            {
                fileRecord = fileRecord.Trim();//去首尾空白

                // Empty fields are kept, so "a,,c" yields three values, and a field in quotes runs to
                // its closing quote, so a value SaveCSV quoted stays one field.
                csvData = Regex.Matches(fileRecord, "(?<=^|,)(\"(?:[^\"]|\"\")*\"|[^,]*)").Cast<Match>().Select(m => m.Value).ToArray();//去逗号（适合CSV格式）

                if (!firstRowFlag)
                {
                    firstRowFlag = true;
                    // The first line read fixes the column count; a later line with fewer fields
                    // throws on csvData[i].
                    columnQuantity = csvData.Length;

                    for (int i = firstColumn; i < (getColumns == 0 ? columnQuantity : firstColumn + getColumns); i++)
                    {
                        // Without a title row, columns are named after their source index:
                        // firstColumn 2 gives COL2, COL3 and so on.
                        DataColumn dc = new DataColumn((haveTitleRow ? CsvText(csvData[i]).Trim() : "COL" + i.ToString()));
                        dt.Columns.Add(dc);
                    }

                    firstRowFlag = true;
                    if (haveTitleRow)
                    {
                        continue;//读取了首行，可直接进入下一轮循环
                    }
                }
                DataRow dr = dt.NewRow();

                for (int i = firstColumn; i < (getColumns == 0 ? columnQuantity : firstColumn + getColumns); i++)
                {
                    //将如果是Excel格式中的特殊数值或字符，强制设为文本型（前面可加空格，去空格后将Excel文本型格式打开）
                    dr[i - firstColumn] = CsvText(csvData[i].Replace("=", ""));
                }
                dt.Rows.Add(dr);
                // j starts at 1 and grows once per added row, so with getRows 5 the loop stops
                // right after the fifth row; getRows 0 reads to the end.
                j++;

                if ((getRows > 0) && (j > getRows))
                {
                    break;
                }
            }
            sr.Close();
            fs.Close();
            return dt;
        }

        /// <summary>
        /// A value holding a comma or a quote goes in quotes with its quotes doubled: a,"b" is
        /// written "a,""b""".
        /// </summary>
        private static string CsvValue(string value)
        {
            return value.Contains(",") || value.Contains("\"") ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        /// <summary>
        /// A quoted field loses its outer quotes and each doubled quote becomes one; any other field
        /// loses its quotes.
        /// </summary>
        private static string CsvText(string field)
        {
            return field.Length > 1 && field.StartsWith("\"") && field.EndsWith("\"") ? field.Substring(1, field.Length - 2).Replace("\"\"", "\"") : field.Replace("\"", "");
        }
    }
}

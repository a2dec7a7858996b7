/*
 * Static helpers for the UI. They let the user pick an Excel, CSV or text file to import and open
 * an export folder in Explorer, creating the folder if needed. They also map text to a numeric
 * marketplace code and read a bundled .js script by name.
 */
using System.Diagnostics;
using System.Text.Encodings.Web;
using System.Web;
using Microsoft.Extensions.Logging;
using ToolBox.Host.Filters;

namespace ToolBox.Host;

public static class Utils
{
    /// <summary>
    /// Export folder under the application base directory.
    /// </summary>
    public static readonly string CurrPath = AppDomain.CurrentDomain.BaseDirectory + @"导出数据";

    /// <summary>
    ///     导入方法
    /// </summary>
    /// <returns></returns>
    public static string OpenImportDialog()
    {
        var filename = string.Empty;
        var ofd = new OpenFileDialog();
        ofd.InitialDirectory = @"c:\";
        ofd.Filter = @"(excel、txt文件)|*.xls;*.xlsx;*.csv;*.txt;";
        ofd.RestoreDirectory = true;
        ofd.FilterIndex = 1;
        // Returns an empty string when the dialog is cancelled.
        if (ofd.ShowDialog() == DialogResult.OK) filename = ofd.FileName;

        return filename;
    }

    /// <summary>
    ///     打开文件夹路径
    /// </summary>
    /// <param name="path"></param>
    public static void OpenExportDirectory(string path)
    {
        // The folder is created first so that Explorer always has an existing path to open.
        if (!Directory.Exists(path)) Directory.CreateDirectory(path);

        Process.Start("explorer.exe", path);
    }

    public static int MatchItemSysId(string content)
    {
        // The checks run in order and the first match wins, so text containing both "taobao" and
        // "tmall" gives 2. The match is case-sensitive, and text with none of the keywords gives
        // 0.
        if (content.Contains("taobao")) return 2;

        if (content.Contains("tmall")) return 3;

        if (content.Contains("1688")) return 1;

        return 0;
    }


    public static async Task<string> GetJavaSrciptText(string fileName)
    {
        try
        {
            // A name such as "a" is looked up as Assets\ProductCollection\Script\a.js, and "" is
            // returned if the file is missing or reading it throws.
            var filePath =
                AppDomain.CurrentDomain.BaseDirectory + @"\Assets\ProductCollection\Script\" + fileName + @".js";
            if (File.Exists(filePath)) return await Task.Run(() => File.ReadAllText(filePath));
        }
        catch (Exception e)
        {
        }


        return "";
    }
}

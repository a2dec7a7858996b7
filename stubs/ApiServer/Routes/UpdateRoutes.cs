// Stand-in for the update service (Data/release/release.json and the files of Data/release/files):
// the main program's upgrade check and the updater's file list and files.
using System.Xml.Linq;

namespace ApiServer.Routes;

public sealed class UpdateRoutes : IRouteFile
{
    public void Map(StandInServer server)
    {
        server.Map("POST", "/api/upgrade/getupgradeinfo", UpgradeInfo);
        server.Map("GET", "/update/updatefilelist.xml", FileList);
        server.MapPrefix("GET", "/update/", ReleaseFile);
    }

    private static string FilesDir(Call call) => Path.GetFullPath(Path.Combine(call.Store.DataDir, "release", "files"));

    /// <summary>
    /// {CurVersion, ProductCode, StartupPath, ...}: an update when the release is newer than CurVersion;
    /// otherwise an error saying it is the latest version. StartupPath is sent back as it came.
    /// </summary>
    private static void UpgradeInfo(Call call)
    {
        var release = call.Store.Data("release/release.json");
        var curVersion = call.Str("CurVersion");
        var newer = Compare((string)release["Version"], curVersion) > 0;
        call.Reply(new
        {
            NeedUpdate = newer,
            MustUpdate = newer && (bool)release["MustUpdate"],
            IsError = !newer,
            ErrorMessage = newer ? "" : "当前已经是最新版本[ " + curVersion + " ]",
            StartupPath = call.Str("StartupPath")
        });
    }

    /// <summary>&lt;updateFileList&gt;: the release's version and notes and every file with its size.</summary>
    private static void FileList(Call call)
    {
        var release = call.Store.Data("release/release.json");
        var root = FilesDir(call);
        var list = new XElement("updateFileList",
            new XElement("latestVersion", (string)release["Version"]),
            new XElement("latestVersionDesc", (string)release["Desc"]),
            Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).Select(f => new XElement("file",
                new XAttribute("name", f.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/')),
                new XAttribute("size", new FileInfo(f).Length))));
        call.Text(list.ToString(), "text/xml; charset=utf-8");
    }

    /// <summary>A release file by its name in the list (the list's folder + name).</summary>
    private static void ReleaseFile(Call call)
    {
        var root = FilesDir(call);
        var path = Path.GetFullPath(Path.Combine(root, call.Path.Substring("/update/".Length)));
        if (!path.StartsWith(root + Path.DirectorySeparatorChar))
        {
            call.Text("not found", status: 404);
            return;
        }
        call.SendFile(path);
    }

    /// <summary>Dotted versions compared part by part as numbers (a missing part counts as 0).</summary>
    private static int Compare(string a, string b)
    {
        var x = (a ?? "").Split('.');
        var y = (b ?? "").Split('.');
        for (var i = 0; i < x.Length || i < y.Length; i++)
        {
            int.TryParse(i < x.Length ? x[i] : "0", out var m);
            int.TryParse(i < y.Length ? y[i] : "0", out var n);
            if (m != n)
            {
                return m.CompareTo(n);
            }
        }
        return 0;
    }
}

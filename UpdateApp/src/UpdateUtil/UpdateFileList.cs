/*
 * Parses the XML last stored in DownloadUpdateInfo.FileListXml into the latest version, its
 * description and a list of UpdateFile entries, and compares dotted version strings number by
 * number. The constructor reads that static field, so it must run after a successful download.
 */
using System.Collections;
using System.Xml;

namespace UpdateUtil
{
	/// <summary>
	/// 升级文件列表，解析 DownloadUpdateInfo.DownLoad 取得的列表:
	/// &lt;updateFileList&gt;&lt;latestVersion/&gt;&lt;latestVersionDesc/&gt;&lt;file name="" size=""/&gt;...&lt;/updateFileList&gt;
	/// </summary>
	public class UpdateFileList
	{
		private IList updateFiles = new ArrayList();
		private string latestVersion;
		private string latestVersionDesc;

		public UpdateFileList()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(DownloadUpdateInfo.FileListXml);
			// A missing element leaves the value null, which IsNewer treats as an empty version.
			latestVersion = doc.DocumentElement.SelectSingleNode("latestVersion")?.InnerText;
			latestVersionDesc = doc.DocumentElement.SelectSingleNode("latestVersionDesc")?.InnerText;
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("file"))
			{
				// Each file element needs name and size attributes: a missing one throws
				// NullReferenceException, a non-numeric size FormatException.
				updateFiles.Add(new UpdateFile(node.Attributes["name"].Value, int.Parse(node.Attributes["size"].Value)));
			}
		}

		/// <summary>
		/// 需要更新的文件（UpdateFile）
		/// </summary>
		public IList UpdateFiles
		{
			get { return updateFiles; }
		}

		/// <summary>
		/// 最新版本
		/// </summary>
		public string LatestVersion
		{
			get { return latestVersion; }
		}

		/// <summary>
		/// 最新版本的更新内容
		/// </summary>
		public string LatestVersionDesc
		{
			get { return latestVersionDesc; }
		}

		/// <summary>
		/// 按点分隔的各段数字比较版本，ver1 较新时返回 true
		/// </summary>
		public static bool IsNewer(string ver1, string ver2)
		{
			string[] parts1 = (ver1 ?? "").Split('.');
			string[] parts2 = (ver2 ?? "").Split('.');
			// Missing or unparsable parts count as 0, so "1.2" equals "1.2.0" and "1.10" is newer
			// than "1.9"; the first differing part decides.
			for (int i = 0; i < parts1.Length || i < parts2.Length; i++)
			{
				int num1 = 0;
				int num2 = 0;
				if (i < parts1.Length) int.TryParse(parts1[i], out num1);
				if (i < parts2.Length) int.TryParse(parts2[i], out num2);
				if (num1 != num2)
				{
					return num1 > num2;
				}
			}
			// Equal versions give false, so DownLoad reports no update for them.
			return false;
		}
	}

	/// <summary>
	/// 升级文件，Name 为相对主程序目录的路径
	/// </summary>
	public class UpdateFile
	{
		public UpdateFile(string name, int size)
		{
			Name = name;
			Size = size;
		}

		public string Name { get; }

		/// <summary>
		/// 文件大小（字节）
		/// </summary>
		public int Size { get; }
	}
}

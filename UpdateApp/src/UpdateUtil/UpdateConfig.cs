/*
 * Reads and writes named settings in updateConfig.xml beside the updater assembly, loading the
 * file afresh on every access, so each property read sees the last saved value. SetConfigValue
 * holds a lock around its load, edit and save, so writers in this process cannot interleave; reads
 * take no lock.
 */
using System.IO;
using System.Xml;

namespace UpdateUtil
{
	/// <summary>
	/// 升级配置，保存在升级程序目录下的 updateConfig.xml 中（主程序通过 AppConfig.UpgradePath 读取同一个文件）:
	/// proCode 产品编码，curVer 当前版本，lastVer 升级前的版本，downloadUpdatefileListUrl 升级文件列表的地址
	/// </summary>
	public class UpdateConfig
	{
		private static readonly object objectlock = new object();

		/// <summary>
		/// 升级程序所在目录（本程序集所在目录，由其他进程调用时也不变），下载的文件暂存在其下的 temp 目录
		/// </summary>
		public static string StartPath
		{
			// CodeBase is a URI, so it goes through Uri to become a local file path before its
			// folder is taken.
			get { return Path.GetDirectoryName(new Uri(typeof(UpdateConfig).Assembly.CodeBase).LocalPath); }
		}

		/// <summary>
		/// 升级文件列表的地址，文件从同一目录下载
		/// </summary>
		public static string DownloadUpdatefileListUrl
		{
			get { return GetConfigValue("downloadUpdatefileListUrl"); }
		}

		/// <summary>
		/// 当前版本
		/// </summary>
		public static string CurVersioin
		{
			get { return GetConfigValue("curVer"); }
		}

		private static string ConfigFile
		{
			get { return Path.Combine(StartPath, "updateConfig.xml"); }
		}

		/// <summary>
		/// 读取配置项，配置项不存在时返回 null
		/// </summary>
		public static string GetConfigValue(string name)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(ConfigFile);
			// '//' + name matches the first element with that name anywhere in the document, not
			// only under the root; a missing file makes Load throw.
			XmlNode node = doc.DocumentElement.SelectSingleNode("//" + name);
			return node == null ? null : node.InnerText;
		}

		/// <summary>
		/// 保存配置项，配置项不存在时在根节点下创建
		/// </summary>
		public static void SetConfigValue(string name, string value)
		{
			lock (objectlock)
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(ConfigFile);
				XmlNode node = doc.DocumentElement.SelectSingleNode("//" + name);
				if (node == null)
				{
					// The new element goes straight under the root, where the same '//' lookup
					// will find it next time.
					node = doc.DocumentElement.AppendChild(doc.CreateElement(name));
				}
				node.InnerText = value;
				doc.Save(ConfigFile);
			}
		}
	}
}

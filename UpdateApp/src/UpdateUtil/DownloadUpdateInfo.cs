/*
 * Downloads the update file list into the static FileListXml, where the UpdateFileList constructor
 * parses it, then reports whether its latest version is numerically newer than the configured
 * current version.
 */
using System.Net;
using System.Text;

namespace UpdateUtil
{
	/// <summary>
	/// 从升级服务器下载升级文件列表，判断是否有新版本
	/// </summary>
	public class DownloadUpdateInfo
	{
		/// <summary>
		/// 最近一次下载的升级文件列表
		/// </summary>
		public static string FileListXml;

		/// <summary>
		/// 下载升级文件列表，最新版本比当前版本新时返回 true
		/// </summary>
		public static bool DownLoad()
		{
			try
			{
				using (WebClient client = new WebClient())
				{
					client.Encoding = Encoding.UTF8;
					FileListXml = client.DownloadString(UpdateConfig.DownloadUpdatefileListUrl);
				}
			}
			catch (WebException ex)
			{
				throw new UpdateException("无法从升级服务器获取升级文件列表：" + ex.Message, ex);
			}
			// The new UpdateFileList reads FileListXml as set just above, so the download must
			// succeed first; web failures surface as UpdateException instead.
			return UpdateFileList.IsNewer(new UpdateFileList().LatestVersion, UpdateConfig.CurVersioin);
		}
	}
}

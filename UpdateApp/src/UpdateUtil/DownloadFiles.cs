/*
 * Downloads each update file, resolved relative to the update-list URL, into a temp folder under
 * the start path. Per-file progress goes into the static DownloadInfo fields for the UI to poll.
 * Files are fetched in order, and each finished one is added to DownloadedFiles. DownloadFinish is
 * set only after all succeed.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;

namespace UpdateUtil
{
	/// <summary>
	/// 当前下载（升级）进度，由下载子线程写入，界面定时读取
	/// </summary>
	public class DownloadInfo
	{
		public static int ProMinValue = 0;
		public static int ProMaxValue = 100;
		public static int ProCurValue = 0;
		public static string CurOperate = "";
	}

	/// <summary>
	/// 把升级文件从升级文件列表所在目录下载到 StartPath\temp
	/// </summary>
	public class DownloadFiles
	{
		private IList updateFiles;
		/// <summary>
		/// Synchronized so another thread can read it while DownLoad adds to it.
		/// </summary>
		private IList downloadedFiles = ArrayList.Synchronized(new ArrayList());
		private bool downloadFinish;

		public DownloadFiles(IList updateFiles)
		{
			this.updateFiles = updateFiles;
		}

		/// <summary>
		/// 需要下载的文件
		/// </summary>
		public IList UpdateFiles
		{
			get { return updateFiles; }
		}

		/// <summary>
		/// 已下载完成的文件
		/// </summary>
		public IList DownloadedFiles
		{
			get { return downloadedFiles; }
		}

		/// <summary>
		/// 全部文件是否已下载完成
		/// </summary>
		public bool DownloadFinish
		{
			get { return downloadFinish; }
		}

		public void DownLoad()
		{
			Uri listUri = new Uri(UpdateConfig.DownloadUpdatefileListUrl);
			string tempDir = Path.Combine(UpdateConfig.StartPath, "temp");
			byte[] buffer = new byte[8192];
			foreach (UpdateFile updateFile in updateFiles)
			{
				DownloadInfo.CurOperate = "正在下载文件：" + updateFile.Name;
				DownloadInfo.ProCurValue = DownloadInfo.ProMinValue;
				string tempFile = Path.Combine(tempDir, updateFile.Name);
				Directory.CreateDirectory(Path.GetDirectoryName(tempFile));
				try
				{
					WebRequest request = WebRequest.Create(new Uri(listUri, updateFile.Name));
					using (WebResponse response = request.GetResponse())
					using (Stream input = response.GetResponseStream())
					using (FileStream output = File.Create(tempFile))
					{
						// Without a server length, the list's size is used. If both are 0 or less,
						// progress stays at the minimum.
						long total = response.ContentLength > 0 ? response.ContentLength : updateFile.Size;
						long done = 0;
						int read;
						while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
						{
							output.Write(buffer, 0, read);
							done += read;
							if (total > 0)
							{
								// With total 200000 and done 50000: 0 + 50000*100/200000 = 25. Min
								// caps it at ProMaxValue if more bytes arrive.
								DownloadInfo.ProCurValue = (int)(DownloadInfo.ProMinValue + Math.Min(done, total) * (DownloadInfo.ProMaxValue - DownloadInfo.ProMinValue) / total);
							}
						}
					}
				}
				catch (WebException ex)
				{
					// Only web errors are wrapped; file errors propagate unchanged, and either way
					// the remaining files are skipped.
					throw new UpdateException("下载文件" + updateFile.Name + "失败：" + ex.Message, ex);
				}
				downloadedFiles.Add(updateFile);
			}
			downloadFinish = true;
		}
	}
}

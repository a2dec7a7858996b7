/*
 * Copies each listed file from the temp folder beside the updater onto the same relative path
 * under the main program's folder, publishing the current file name and overall progress through
 * DownloadInfo's static fields.
 */
using System.Collections;
using System.IO;

namespace UpdateUtil
{
	/// <summary>
	/// 用 StartPath\temp 下已下载的文件替换主程序目录中的文件
	/// </summary>
	public class Update
	{
		public void UpdateFiles(UpdateFileList updateFileList)
		{
			string tempDir = Path.Combine(UpdateConfig.StartPath, "temp");
			IList updateFiles = updateFileList.UpdateFiles;
			for (int i = 0; i < updateFiles.Count; i++)
			{
				UpdateFile updateFile = (UpdateFile)updateFiles[i];
				DownloadInfo.CurOperate = "正在升级文件：" + updateFile.Name;
				string targetFile = Path.Combine(AppStartupInfo.AppBasePath, updateFile.Name);
				try
				{
					// Creates any subfolders in the relative path; a failed copy aborts the loop,
					// leaving earlier files already replaced.
					Directory.CreateDirectory(Path.GetDirectoryName(targetFile));
					File.Copy(Path.Combine(tempDir, updateFile.Name), targetFile, true);
				}
				catch (IOException ex)
				{
					throw new UpdateException("替换文件" + updateFile.Name + "失败：" + ex.Message, ex);
				}
				// Progress rises in equal integer steps from ProMinValue to ProMaxValue; with 0,
				// 100 and three files it reads 33, 66, then exactly 100.
				DownloadInfo.ProCurValue = DownloadInfo.ProMinValue + (i + 1) * (DownloadInfo.ProMaxValue - DownloadInfo.ProMinValue) / updateFiles.Count;
			}
		}
	}
}

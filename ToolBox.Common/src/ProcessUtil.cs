/*
 * Opens a file through the operating-system shell, so documents and links open in their associated
 * program.
 */
using System.Diagnostics;

namespace ToolBox.Common
{
	public static class ProcessUtil
	{
		/// <summary>
		/// 启动程序
		/// </summary>
		public static void StartExe(string fileName)
		{
			Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
		}
	}
}

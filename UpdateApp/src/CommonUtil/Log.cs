/*
 * Appends timestamped lines to a log file per day under the updater's start path, creating the log
 * folder when needed.
 */
using System;
using System.IO;

namespace CommonUtil
{
	/// <summary>
	/// 升级程序日志，按日写入程序目录下 log\yyyy-MM-dd.log
	/// </summary>
	public class Log
	{
		private static readonly object objectlock = new object();

		public static void WriteLog(Exception ex)
		{
			WriteLog(ex.ToString());
		}

		public static void WriteLog(string message)
		{
			try
			{
				// The lock keeps concurrent callers from interleaving writes to the same file.
				lock (objectlock)
				{
					string logDir = Path.Combine(UpdateUtil.UpdateConfig.StartPath, "log");
					Directory.CreateDirectory(logDir);
					File.AppendAllText(Path.Combine(logDir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), DateTime.Now.ToString("HH:mm:ss") + " " + message + Environment.NewLine);
				}
			}
			catch
			{
				//日志写入失败不影响升级
			}
		}

		/// <summary>
		/// 记录错误，返回给用户看的消息
		/// </summary>
		public static string ErrorHandler(string message, Exception ex)
		{
			WriteLog(message + Environment.NewLine + ex);
			// The return value is message followed directly by ex.Message, while the log also
			// keeps the full exception text.
			return message + ex.Message;
		}
	}
}

namespace UpdateUtil
{
	/// <summary>
	/// 升级程序的启动信息，由 FrmDown.Main 根据命令行参数设置
	/// </summary>
	public class AppStartupInfo
	{
		/// <summary>
		/// 主程序所在目录，升级文件替换到此目录
		/// </summary>
		public static string AppBasePath = "";

		/// <summary>
		/// 主程序文件的全路径，升级完成后重新启动它
		/// </summary>
		public static string StartupFile = "";

		/// <summary>
		/// 启动序列
		/// </summary>
		public static string Sequence = "";
	}
}

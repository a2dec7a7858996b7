using System;

namespace UpdateUtil
{
	/// <summary>
	/// 升级过程中可向用户说明的错误，其消息直接显示在完成界面
	/// </summary>
	public class UpdateException : Exception
	{
		public UpdateException(string message) : base(message)
		{
		}

		public UpdateException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// 升级日志，写入与 CommonUtil.Log 相同的日志文件
	/// </summary>
	public class UpdateLog : CommonUtil.Log
	{
	}
}

using Microsoft.Extensions.Configuration;

namespace ToolBox.Common
{
	/// <summary>
	/// Export options; every flag is false and videoSelect is 0 until set. Utils keeps one shared
	/// instance.
	/// </summary>
	public class ExportFileConfig
	{
		/// <summary>
		/// 视频类型
		/// </summary>
		public int videoSelect { get; set; }

		/// <summary>
		/// 是否下载主图
		/// </summary>
		public bool downloadMainPic { get; set; }

		/// <summary>
		///是否下载规格图
		/// </summary>
		public bool downloadSpecPic { get; set; }

		/// <summary>
		/// 是否下载详情图
		/// </summary>
		public bool downloadDescPic { get; set; }

		/// <summary>
		/// 是否下载手机详情图
		/// </summary>
		public bool downloadMobilePic { get; set; }

		/// <summary>
		/// 是否增加白边
		/// </summary>
		public bool addWhiteSpace { get; set; }

		/// <summary>
		/// 是否下载jpg
		/// </summary>
		public bool downloadJpg { get; set; }

		/// <summary>
		/// 是否下载png
		/// </summary>
		public bool downloadPng { get; set; }

		/// <summary>
		/// 是否下载gif
		/// </summary>
		public bool downloadGif { get; set; }

		/// <summary>
		/// 是否下载bmp
		/// </summary>
		public bool downloadBmp { get; set; }

		/// <summary>
		/// 是否下载jpeg
		/// </summary>
		public bool downloadJpeg { get; set; }
	}
}

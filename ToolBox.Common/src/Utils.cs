/*
 * Static helpers for the export and link-reading code. GetPath builds export file paths under a
 * folder beside the program, calling GetPicSuffix to pick a picture extension from a link and
 * creating the target folder. MatchItem and GetSysId read an item id or a site number from a
 * product link, the first through PublicParameter patterns. The rest encode text as Base64,
 * recolor and render SVG files, and check or create folders; the static fields are shared by every
 * caller and any of them can change them.
 */
using Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using ToolBox.Common.Enums;

namespace ToolBox.Common
{
	public static class Utils
	{
		/// <summary>
		/// BaseDirectory normally ends with a separator, so the export folder sits directly inside
		/// the program folder.
		/// </summary>
		public readonly static string CurrPath = AppDomain.CurrentDomain.BaseDirectory + "导出数据";

		public static ExportFileConfig exportFileSetting = new ExportFileConfig();

		public static Dictionary<string, string> provinceDic = new Dictionary<string, string>()
		{
			{"北京市","北京"},
			{"天津市","天津"},
			{"河北省","河北"},
			{"山西省","山西"},
			{"内蒙古自治区","内蒙古"},
			{"辽宁省","辽宁"},
			{"吉林省","吉林"},
			{"黑龙江省","黑龙江"},
			{"上海市","上海"},
			{"江苏省","江苏"},
			{"浙江省","浙江"},
			{"安徽省","安徽"},
			{"福建省","福建"},
			{"江西省","江西"},
			{"山东省","山东"},
			{"河南省","河南"},
			{"湖北省","湖北"},
			{"湖南省","湖南"},
			{"广东省","广东"},
			{"广西壮族自治区","广西"},
			{"海南省","海南"},
			{"重庆市","重庆"},
			{"四川省","四川"},
			{"贵州省","贵州"},
			{"云南省","云南"},
			{"西藏自治区","西藏"},
			{"陕西省","陕西"},
			{"甘肃省","甘肃"},
			{"青海省","青海"},
			{"宁夏回族自治区","宁夏"},
			{"新疆维吾尔自治区","新疆"},
			{"香港特别行政区","香港"},
			{"澳门特别行政区","澳门"},
			{"台湾省","台湾"},
		};

		/// <summary>
		/// 获取路径
		/// </summary>
		/// <param name="exportTypeEnum"></param>
		/// <param name="taskId"></param>
		/// <param name="type"></param>
		/// <param name="picType"></param>
		/// <param name="url"></param>
		/// <returns></returns>
		public static string GetPath(ExportTypeEnum exportTypeEnum, int taskId,
			int type = 1, PicTypeEnum picType = PicTypeEnum.mainPic, string fileName = "", string itemKey = "", string url = "")
		{
			// Default target is CurrPath plus the export type's segment from
			// EnumExtensions.GetEnumDescription; with taskId 0 none of the per-task folders or
			// packet names below apply.
			string targetPath = CurrPath + "\\" + EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), exportTypeEnum) + "\\";

			if (taskId != 0)
			{
				// Picture, link and video exports are grouped by today's date and itemKey; a
				// picture kind other than none adds its own subfolder.
				if ((exportTypeEnum == ExportTypeEnum.pic || exportTypeEnum == ExportTypeEnum.link || exportTypeEnum == ExportTypeEnum.video))
				{
					if (exportTypeEnum == ExportTypeEnum.pic && picType != PicTypeEnum.none)
					{
						targetPath = $"{CurrPath}\\{EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), exportTypeEnum)}\\{DateTime.Now.ToString("yyyy-MM-dd")}\\{itemKey}\\{EnumExtensions.GetEnumDescription(typeof(PicTypeEnum), picType)}";
					}
					else
					{
						targetPath = $"{CurrPath}\\{EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), exportTypeEnum)}\\{DateTime.Now.ToString("yyyy-MM-dd")}\\{itemKey}";
					}
				}
				else
				{
					// all and packet exports are grouped by task number instead of date.
					targetPath = $"{CurrPath}\\{EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), exportTypeEnum)}\\{taskId.ToString()}\\{itemKey}";
				}
				// Packet names are completed here because the extension steps after type 2 cover
				// only link, pic and video: description pictures keep the link's extension in a
				// fixed subfolder, spec pictures become .tbi and none becomes .csv, all in a
				// folder named from itemKey.
				if (exportTypeEnum == ExportTypeEnum.packet && picType == PicTypeEnum.descPic)
				{
					if (string.IsNullOrEmpty(fileName))
					{
						fileName = $"{Guid.NewGuid()}{GetPicSuffix(url)}";
					}
					else
					{
						fileName = $"{fileName}{GetPicSuffix(url)}";
					}
					targetPath = $"{CurrPath}\\{EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), exportTypeEnum)}\\淘宝格式{itemKey}\\电脑详情图\\";
				}

				if (exportTypeEnum == ExportTypeEnum.packet && picType == PicTypeEnum.specPic)
				{
					if (string.IsNullOrEmpty(fileName))
					{
						fileName = $"{Guid.NewGuid()}.tbi";
					}
					else
					{
						fileName = $"{fileName}.tbi";
					}
					targetPath = $"{CurrPath}\\{EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), exportTypeEnum)}\\淘宝格式{itemKey}\\";
				}
				if (exportTypeEnum == ExportTypeEnum.packet && picType == PicTypeEnum.none)
				{
					targetPath = $"{CurrPath}\\{EnumExtensions.GetEnumDescription(typeof(ExportTypeEnum), exportTypeEnum)}\\淘宝格式{itemKey}\\";
					if (string.IsNullOrEmpty(fileName))
					{
						fileName = $"{Guid.NewGuid()}.csv";
					}
					else
					{
						fileName = $"{fileName}.csv";
					}
				}

			}


			// type 2 returns only the folder and skips creating it.
			if (type == 2)
				return targetPath;

			// Link exports always get a generated name, ignoring fileName: Random.Next(10000,
			// 99999) yields 10000 to 99998, followed by the time as HH-mm-ss.
			if (exportTypeEnum == ExportTypeEnum.link)
			{
				int random = new Random().Next(10000, 99999);
				string timeStr = DateTime.Now.ToString("HH-mm-ss");
				fileName = $"导出链接{random.ToString()}-{timeStr}.xlsx";
			}
			else if (exportTypeEnum == ExportTypeEnum.pic)
			{
				if (string.IsNullOrEmpty(fileName))
				{
					fileName = $"{Guid.NewGuid()}{GetPicSuffix(url)}";
				}
				else
				{
					fileName = $"{fileName}{GetPicSuffix(url)}";
				}
			}
			else if (exportTypeEnum == ExportTypeEnum.video)
			{
				if (string.IsNullOrEmpty(fileName))
				{
					fileName = $"{Guid.NewGuid()}.mp4";
				}
				else
				{
					fileName = $"{fileName}.mp4";
				}
			}
			if (!Directory.Exists(targetPath))
			{
				Directory.CreateDirectory(targetPath);
			}
			// Example: pic, taskId 5, mainPic, itemKey k, fileName a and a url containing png give
			// CurrPath\<pic segment>\<today>\k\<mainPic segment>\a.png.
			return targetPath + "\\" + fileName;
		}

		/// <summary>
		/// 获取图片后缀
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public static string GetPicSuffix(string url)
		{
			if (string.IsNullOrEmpty(url))
			{
				return ".jpg";
			}
			else
			{
				// Plain case-sensitive substring tests anywhere in the link, first hit wins: a
				// link containing both png and jpg gives .jpg, and one with only PNG falls to the
				// .jpg default.
				if (url.Contains("jpg"))
				{
					return ".jpg";
				}
				else if (url.Contains("png"))
				{
					return ".png";
				}
				else if (url.Contains("jpeg"))
				{
					return ".jpeg";
				}
				else if (url.Contains("gif"))
				{
					return ".gif";
				}
				else if (url.Contains("bmp"))
				{
					return ".bmp";
				}
				else
				{
					return ".jpg";
				}
			}
		}

		public static string ToBase64(string str)
		{
			return ToBase64(str, Encoding.UTF8);
		}



		/// <summary>
		/// 转成Base64
		/// </summary>
		/// <param name="str"></param>
		/// <param name="encoder"></param>
		/// <returns></returns>
		public static string ToBase64(string str, Encoding encoder)
		{
			try
			{
				// Null or empty input comes back unchanged, as does any input whose encoding
				// throws, so callers cannot tell encoded output from the original; "ab" in UTF-8
				// gives "YWI=".
				if (string.IsNullOrEmpty(str))
				{
					return str;
				}

				if (encoder == null)
				{
					encoder = Encoding.UTF8;
				}
				return Convert.ToBase64String(encoder.GetBytes(str));
			}
			catch
			{
				return str;
			}
		}

		/// <summary>
		/// 将svg转成bitmap对象
		/// </summary>
		/// <param name="path">svg路径</param>
		/// <param name="color">转换的颜色</param>
		public static Bitmap SvgToImage(string path, System.Drawing.Color color, System.Drawing.Size size)
		{
			var svg = SvgDocument.Open(path);
			foreach (var item in svg.Descendants())
			{
				// Only path and circle elements are refilled; other shapes keep their own fill
				// before Draw renders at the given size.
				if (item is SvgPath || item is SvgCircle)
				{
					item.Fill = new SvgColourServer(color);
				}
			}
			return svg.Draw(size.Width, size.Height);
		}

		/// <summary>
		/// Type 2 reads the id= value or the offer number. Any other type reads the item id of a link of
		/// the sites in SiteEnum through the PublicParameter patterns. A link with no match returns "".
		/// </summary>
		public static string MatchItem(int type, string content)
		{
			try
			{
				// Takes the first ?id= or &id=; since [0-9]* may be empty, ?id=&x returns ""
				// without trying the offer fallback.
				if (type == 2)
				{
					Regex regex = new Regex(@"(\?|&)id=(?<id>[0-9]*)");
					Match mat = regex.Match(content);
					if (mat.Success && mat.Groups["id"].Success)
					{
						return mat.Groups["id"].Value;
					}
					else
					{
						Regex tmregex = new Regex(@"offer/(?<id>[0-9]*).html");
						mat = tmregex.Match(content);
						if (mat.Success && mat.Groups["id"].Success)
						{
							return mat.Groups["id"].Value;
						}
					}
				}
				else
				{
					// Patterns are tried in this order and the first with an itemCode wins;
					// alibabaPattern runs first, and its broad .com/.cn offer alternative can
					// claim other sites' links.
					foreach (var pattern in new[] { PublicParameter.alibabaPattern, PublicParameter.taobaoPattern, PublicParameter.TmallPattern, PublicParameter.pddPattern,
						PublicParameter.jdPattern, PublicParameter.ddwPattern, PublicParameter.soukuanPattern, PublicParameter.moguPattern })
					{
						Match mat = Regex.Match(content, pattern);
						if (mat.Success && mat.Groups["itemCode"].Success)
						{
							return mat.Groups["itemCode"].Value;
						}
					}
				}
			}
			catch (Exception)
			{

			}
			// Reached when nothing matched or a regex call threw, for example on null content.
			return "";
		}


		/// <summary>
		/// 获取系统编码 1: 1688 2.淘宝 3:天猫 4:拼多多 5:京东
		/// </summary>
		/// <param name="url"></param>
		public static int GetSysId(string url)
		{
			if (string.IsNullOrEmpty(url))
				return 0;

			// Substring tests in this order: 1688 before taobao before tmall, any link containing
			// jd anywhere gets 5, and only the mobile host literal gives 4.
			if (url.Contains("1688"))
			{
				return 1;
			}
			else if (url.Contains("taobao"))
			{
				return 2;
			}
			else if (url.Contains("tmall"))
			{
				return 3;
			}
			else if (url.Contains("jd"))
			{
				return 5;
			}
			else if (url.Contains("mobile.yangkeduo.com"))
			{
				return 4;
			}
			return 0;
		}

		public static bool HasFilesWithExtension(string folderPath, string fileExtension)
		{
			try
			{
				// 获取文件夹下所有符合扩展名的文件
				string[] files = Directory.GetFiles(folderPath, "*" + fileExtension);

				// 如果找到了符合条件的文件，返回 true
				return files.Length > 0;
			}
			catch (Exception ex)
			{
				// 处理可能出现的错误，比如文件夹路径不存在
				Console.WriteLine("发生错误: " + ex.Message);
				// A missing folder or bad path thus reads the same as a folder with no such files.
				return false;
			}
		}

		public static string CreateWebViewFolder(string name)
		{
			// 获取LocalApplicationData路径
			string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name, "WebView2");

			// 检查文件夹是否已存在
			// 如果不存在，则创建它
			if (!Directory.Exists(folderPath))
			{
				// CreateDirectory also creates the name folder if absent; the same name always
				// yields the same path.
				Directory.CreateDirectory(folderPath);
			}


			return folderPath;
		}
	}
}

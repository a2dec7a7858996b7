using System.IO;
using System.Xml.Serialization;

namespace ToolBox.Common
{
	/// <summary>
	/// 本地设置：T is kept as XML in a file of the Setting folder under the application base
	/// directory. A missing or unreadable file gives default(T).
	/// </summary>
	public static class LocalSettingHelper<T>
	{
		private static string GetPath(string fileName)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting", fileName);
		}

		public static T GetSettingData(string fileName)
		{
			try
			{
				var path = GetPath(fileName);
				if (!File.Exists(path))
				{
					return default;
				}
				using (var stream = File.OpenRead(path))
				{
					return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
				}
			}
			catch (Exception)
			{
				return default;
			}
		}

		public static void SaveSettingData(string fileName, T data)
		{
			var path = GetPath(fileName);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (var stream = File.Create(path))
			{
				new XmlSerializer(typeof(T)).Serialize(stream, data);
			}
		}
	}
}

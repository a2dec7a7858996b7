using Newtonsoft.Json;
using System.Text;

namespace ToolBox.Common
{
	public static class StringExtensions
	{
		public static string ToJson(this object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		/// <summary>
		/// default(T) for empty text.
		/// </summary>
		public static T ToObject<T>(this string json)
		{
			return string.IsNullOrEmpty(json) ? default : JsonConvert.DeserializeObject<T>(json);
		}

		public static string ToBase64(this string str)
		{
			return Utils.ToBase64(str);
		}

		/// <summary>
		/// null when the text is empty or not Base64.
		/// </summary>
		public static string FromBase64(this string str, Encoding encoding)
		{
			try
			{
				return string.IsNullOrEmpty(str) ? null : encoding.GetString(Convert.FromBase64String(str));
			}
			catch (FormatException)
			{
				return null;
			}
		}
	}
}

using Newtonsoft.Json;

namespace ToolBox.Common.Model
{
	public static class Ltool
	{
		/// <summary>
		/// default(T) when the text is empty or not JSON of T.
		/// </summary>
		public static T ToObject<T>(string json)
		{
			try
			{
				return string.IsNullOrEmpty(json) ? default : JsonConvert.DeserializeObject<T>(json);
			}
			catch (JsonException)
			{
				return default;
			}
		}
	}
}

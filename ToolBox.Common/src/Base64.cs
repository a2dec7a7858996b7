/*
 * Passes the text to Utils.ToBase64 and returns its result unchanged.
 */
namespace ToolBox.Common
{
	public static class Base64
	{
		public static string ToBase64(string str)
		{
			return Utils.ToBase64(str);
		}
	}
}

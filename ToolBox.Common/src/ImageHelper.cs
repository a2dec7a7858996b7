using System.Drawing;
using System.IO;

namespace ToolBox.Common
{
	public static class ImageHelper
	{
		/// <summary>
		/// Base64 (with or without a "data:image/...;base64," prefix) to an image; null when the text
		/// is not an image. The stream stays open for the image's lifetime, as GDI+ needs.
		/// </summary>
		public static Image Base64ToImage(string base64)
		{
			try
			{
				if (string.IsNullOrEmpty(base64))
				{
					return null;
				}
				var comma = base64.IndexOf(',');
				if (comma >= 0)
				{
					base64 = base64.Substring(comma + 1);
				}
				return Image.FromStream(new MemoryStream(Convert.FromBase64String(base64)));
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}

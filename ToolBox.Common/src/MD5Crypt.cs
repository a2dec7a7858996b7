using System.Text;

namespace ToolBox.Common
{
	public static class MD5Crypt
	{
		/// <summary>
		/// MD5 of the UTF-8 bytes as 32 upper-case hex digits.
		/// </summary>
		public static string Encrypt(string str)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create())
			{
				var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""));
				var builder = new StringBuilder();
				foreach (var b in bytes)
				{
					builder.Append(b.ToString("X2"));
				}
				return builder.ToString();
			}
		}
	}
}

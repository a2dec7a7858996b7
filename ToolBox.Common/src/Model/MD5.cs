using System.Text;

namespace ToolBox.Common.Model
{
	public static class MD5
	{
		/// <summary>
		/// MD5 of the UTF-8 bytes as lower-case hex: 32 digits, or the middle 16 when bit16 is set.
		/// </summary>
		public static string EncrypBit(string str, bool bit16)
		{
			string hex = MD5Crypt.Encrypt(str).ToLower();
			return bit16 ? hex.Substring(8, 16) : hex;
		}
	}
}

using System.Text.RegularExpressions;

namespace ToolBox.Common
{
	/// <summary>
	/// 提取 1688 商品链接
	/// </summary>
	public static class MatchLinkUrl
	{
		public class LinkDto
		{
			public string url { get; set; }

			public string onlinekey { get; set; }
		}

		/// <summary>
		/// Finds a 1688 offer link anywhere in the text and gives its offer id and the plain detail
		/// page URL built from it; null when there is none.
		/// </summary>
		public static LinkDto GetLink(string content)
		{
			if (string.IsNullOrEmpty(content))
			{
				return null;
			}
			Match match = Regex.Match(content, PublicParameter.alibabaPattern);
			if (!match.Success || string.IsNullOrEmpty(match.Groups["itemCode"].Value))
			{
				return null;
			}
			string onlinekey = match.Groups["itemCode"].Value;
			return new LinkDto { onlinekey = onlinekey, url = string.Format(PublicParameter.alibabaItemUrl, onlinekey) };
		}
	}
}

/*
 * HTTP request methods, plus bit widths valued as their bit count.
 */
namespace ToolBox.Common.Enums
{
	/// <summary>
	/// http请求方式
	/// </summary>
	public enum HttpRquestMethodEnum
	{
		POST,
		GET
	}
}

namespace ToolBox.Common
{
	public enum BitType
	{
		Bit32 = 32,
		Bit16 = 16
	}
}

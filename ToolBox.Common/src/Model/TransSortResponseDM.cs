/*
 * Shape of the category-mapping JSON reply: a numeric code plus the target leaf, sort id and path
 * as text.
 */
namespace ToolBox.Common.Model
{
	/// <summary>
	/// 类目映射接口返回
	/// </summary>
	public class TransSortResponseDM
	{
		public int code { get; set; }

		public TransSortDataDM data { get; set; }
	}

	public class TransSortDataDM
	{
		public string toLeaf { get; set; }

		public string toSortId { get; set; }

		public string toPath { get; set; }
	}
}

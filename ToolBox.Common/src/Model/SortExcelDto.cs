namespace ToolBox.Common.Model
{
	/// <summary>
	/// 类目表 sort.xlsx 的一行
	/// </summary>
	public class SortExcelDto
	{
		public int Id { get; set; }

		public int ParentId { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// 类目ID
		/// </summary>
		public string Keys { get; set; }

		public bool Isnewsellpro { get; set; }
	}
}

namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 功能应用；the values are those of SaleProductTypeEnum.
	/// </summary>
	public enum AppType
	{
		dutyFree = 2
	}
}

using Microsoft.Extensions.Configuration;

namespace ToolBox.Common
{
	/// <summary>
	/// Settings of the AppConfig section of Configs/appsettings.json. A setting that is absent reads
	/// null, and each caller then keeps its own value.
	/// </summary>
	public static class AppConfig
	{
		/// <summary>
		/// 升级程序路径
		/// </summary>
		public static string UpgradeAppFile { get; private set; }

		/// <summary>
		/// updateConfig.xml 所在目录
		/// </summary>
		public static string UpgradePath { get; private set; }

		/// <summary>
		/// 修复程序路径
		/// </summary>
		public static string RepairAppFile { get; private set; }

		/// <summary>
		/// 升级服务地址
		/// </summary>
		public static string upgradeDomain { get; private set; }

		public static string GoodsApiUrl { get; private set; }

		public static string AccountApiUrl { get; private set; }

		public static string SchemaApiUrl { get; private set; }

		public static string CategoryApiUrl { get; private set; }

		public static string SupplierApiUrl { get; private set; }

		public static string IpApiUrl { get; private set; }

		public static string AliWebUrl { get; private set; }

		public static void Initialize(IConfigurationSection section)
		{
			UpgradeAppFile = section["UpgradeAppFile"];
			UpgradePath = section["UpgradePath"];
			RepairAppFile = section["RepairAppFile"];
			upgradeDomain = section["upgradeDomain"];
			GoodsApiUrl = section["GoodsApiUrl"];
			AccountApiUrl = section["AccountApiUrl"];
			SchemaApiUrl = section["SchemaApiUrl"];
			CategoryApiUrl = section["CategoryApiUrl"];
			SupplierApiUrl = section["SupplierApiUrl"];
			IpApiUrl = section["IpApiUrl"];
			AliWebUrl = section["AliWebUrl"];
		}
	}
}

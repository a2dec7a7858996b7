namespace UpdateApp.Properties
{
	/// <summary>
	/// 强类型资源类，对应 Properties\Resources.resx
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("UpdateApp.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// 升级向导左侧的图片
		/// </summary>
		internal static global::System.Drawing.Bitmap 升级
		{
			get
			{
				return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("升级")));
			}
		}
	}
}

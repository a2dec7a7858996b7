/*
 * Base user control for the updater's step panels. It sets a fixed 144×120 size and disposes its
 * designer container; UclDownFilePanel derives from it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using UpdateUtil;
using CommonUtil;

namespace UpdateApp
{
	public class StepPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		public StepPanel()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// StepPanel
			// 
			this.Name = "StepPanel";
			this.Size=new System.Drawing.Size(144,120);

		}
		#endregion
	}
}

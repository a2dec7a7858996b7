/*
 * Welcome step of the update wizard, showing a greeting, a note and the current version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UpdateApp
{
	/// <summary>
	/// 升级向导的欢迎界面
	/// </summary>
	public class UclWelComePanel : StepPanel
	{
		private System.Windows.Forms.Label lblWelcome;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblCurVer;
		private System.Windows.Forms.Label label1;

		public UclWelComePanel()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();
		}

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
			this.lblWelcome = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.lblCurVer = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblWelcome
			// 
			this.lblWelcome.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblWelcome.Location = new System.Drawing.Point(8, 24);
			this.lblWelcome.Name = "lblWelcome";
			this.lblWelcome.Size = new System.Drawing.Size(456, 40);
			this.lblWelcome.TabIndex = 0;
			this.lblWelcome.Text = "欢迎使用助发工具箱升级程序";
			this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNote
			// 
			this.lblNote.Location = new System.Drawing.Point(8, 72);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(456, 56);
			this.lblNote.TabIndex = 1;
			this.lblNote.Text = "本程序将从升级服务器检查是否有新版本，如有新版本则下载并替换应用程序文件。升级前需要关闭正在运行的应用程序。";
			this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCurVer
			// 
			this.lblCurVer.Location = new System.Drawing.Point(8, 136);
			this.lblCurVer.Name = "lblCurVer";
			this.lblCurVer.Size = new System.Drawing.Size(456, 24);
			this.lblCurVer.TabIndex = 2;
			this.lblCurVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 382);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "请单击【下一步】开始升级";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UclWelComePanel
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblCurVer);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lblWelcome);
			this.Name = "UclWelComePanel";
			this.Size = new System.Drawing.Size(487, 415);
			this.Load += new System.EventHandler(this.UclWelComePanel_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void UclWelComePanel_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A failure reading the version is logged and leaves the version label empty
				// instead of breaking the wizard.
				this.lblCurVer.Text = "当前版本：" + UpdateUtil.UpdateConfig.CurVersioin;
			}
			catch (Exception ex)
			{
				CommonUtil.Log.WriteLog(ex);
			}
		}
	}
}

/*
 * Final step panel of the update wizard, showing the outcome of an update. The main form and the
 * download panel call ShowUclFinish with a success flag, message, release notes and color, and
 * show this panel around that call. Until then the designer texts stay in place.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UpdateApp
{
	/// <summary>
	/// UclUpdateFinish 的摘要说明。
	/// </summary>
	public class UclUpdateFinish : StepPanel
	{
		private System.Windows.Forms.Label lblUpdate;
		/// <summary>
		/// Receives the outcome message and its color from ShowUclFinish, replacing the designer
		/// text.
		/// </summary>
		private System.Windows.Forms.Label lbllNote;
		private System.Windows.Forms.Label lblCurVerNote;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtVerDesc;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UclUpdateFinish()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();

		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.lblUpdate = new System.Windows.Forms.Label();
			this.lbllNote = new System.Windows.Forms.Label();
			this.lblCurVerNote = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtVerDesc = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblUpdate
			// 
			this.lblUpdate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblUpdate.Location = new System.Drawing.Point(8, 24);
			this.lblUpdate.Name = "lblUpdate";
			this.lblUpdate.Size = new System.Drawing.Size(456, 40);
			this.lblUpdate.TabIndex = 0;
			this.lblUpdate.Text = "升级完成";
			this.lblUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbllNote
			// 
			this.lbllNote.Location = new System.Drawing.Point(8, 72);
			this.lbllNote.Name = "lbllNote";
			this.lbllNote.Size = new System.Drawing.Size(400, 38);
			this.lbllNote.TabIndex = 1;
			this.lbllNote.Text = "应用程序已成功升级到最新版本。";
			this.lbllNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCurVerNote
			// 
			this.lblCurVerNote.Location = new System.Drawing.Point(9, 102);
			this.lblCurVerNote.Name = "lblCurVerNote";
			this.lblCurVerNote.Size = new System.Drawing.Size(400, 24);
			this.lblCurVerNote.TabIndex = 2;
			this.lblCurVerNote.Text = "当前版本更新内容如下：";
			this.lblCurVerNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 382);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 24);
			this.label1.TabIndex = 4;
			this.label1.Text = "请单击【完成】结束升级程序";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVerDesc
			// 
			this.txtVerDesc.BackColor = System.Drawing.Color.White;
			this.txtVerDesc.Location = new System.Drawing.Point(8, 126);
			this.txtVerDesc.Name = "txtVerDesc";
			this.txtVerDesc.Multiline =true;
			this.txtVerDesc.ReadOnly=true;
			this.txtVerDesc.ScrollBars=ScrollBars.Vertical;
			this.txtVerDesc.Size = new System.Drawing.Size(476, 256);
			this.txtVerDesc.TabIndex = 5;
			this.txtVerDesc.Text = "";
			// 
			// UclUpdateFinish
			// 
			this.BackColor=System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtVerDesc);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblCurVerNote);
			this.Controls.Add(this.lbllNote);
			this.Controls.Add(this.lblUpdate);
			this.Name = "UclUpdateFinish";
			this.Size = new System.Drawing.Size(487, 415);
			this.Load += new System.EventHandler(this.UclUpdateFinish_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		public void ShowUclFinish(bool updateSuc,string message,string lastestVerDesc,Color color)
		{
			// Shows the outcome message in the given color. Release notes and their heading appear
			// only on success, so lastestVerDesc is ignored, and may be null, when updateSuc is
			// false.
			this.lbllNote.Text = message;
			this.lbllNote.ForeColor = color;

			if (updateSuc == true)
			{
				this.txtVerDesc.Visible = true;
				this.lblCurVerNote.Visible = true;
				// Set only on success, so a failed run leaves any earlier text here, just hidden.
				this.txtVerDesc.Text = lastestVerDesc;
			}
			else
			{
				this.txtVerDesc.Visible = false;
				this.lblCurVerNote.Visible = false;
			}
		}

		private void UclUpdateFinish_Load(object sender, System.EventArgs e)
		{
		}
	}
}

/*
 * Asks whether to upgrade now or later and reports the choice to its caller as a bool.
 */
namespace ToolBox.Host.View.Update
{
	public class UpgradeAppForm : System.Windows.Forms.Form
	{
		private bool _upgradeNow;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button btnUpgradeLater;

		private System.Windows.Forms.Button btnUpgradeNow;

		private System.Windows.Forms.Label label1;

		public UpgradeAppForm()
		{
			InitializeComponent();
			// Reapplies the centered, fixed-single style and hides both the maximize and minimize
			// boxes.
			FormUtil.FormIntial(this, false, false);
		}

		/// <summary>
		/// Returns true only after the upgrade-now button was clicked; any other close leaves the
		/// false set here.
		/// </summary>
		public bool ShowUseDialog()
		{
			_upgradeNow = false;
			ShowDialog();
			return _upgradeNow;
		}

		private void btnUpgradeNow_Click(object sender, EventArgs e)
		{
            _upgradeNow = true;
			Close();
        }

		private void btnUpgradeLater_Click(object sender, EventArgs e)
		{
            _upgradeNow = false;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            btnUpgradeLater = new System.Windows.Forms.Button();
            btnUpgradeNow = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // btnUpgradeLater
            // 
            btnUpgradeLater.Location = new System.Drawing.Point(187, 84);
            btnUpgradeLater.Name = "btnUpgradeLater";
            btnUpgradeLater.Size = new System.Drawing.Size(117, 29);
            btnUpgradeLater.TabIndex = 5;
            btnUpgradeLater.Text = "暂不升级";
            btnUpgradeLater.UseVisualStyleBackColor = true;
            btnUpgradeLater.Click += new System.EventHandler(btnUpgradeLater_Click);
            // 
            // btnUpgradeNow
            // 
            btnUpgradeNow.Location = new System.Drawing.Point(56, 84);
            btnUpgradeNow.Name = "btnUpgradeNow";
            btnUpgradeNow.Size = new System.Drawing.Size(117, 29);
            btnUpgradeNow.TabIndex = 4;
            btnUpgradeNow.Text = "立即升级";
            btnUpgradeNow.UseVisualStyleBackColor = true;
            btnUpgradeNow.Click += new System.EventHandler(btnUpgradeNow_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 32);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(329, 12);
            label1.TabIndex = 3;
            label1.Text = "检测到【助发工具箱】的新版本，建议立即进行升级";
            // 
            // UpgradeAppForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(352, 142);
            ControlBox = false;
            Controls.Add(btnUpgradeLater);
            Controls.Add(btnUpgradeNow);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "UpgradeAppForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "升级提示";
            ResumeLayout(false);
            PerformLayout();
		}
	}
}

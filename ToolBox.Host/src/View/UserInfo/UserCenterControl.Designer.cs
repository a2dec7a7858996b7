namespace ToolBox.Host.View.UserInfo
{
    partial class UserCenterControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private AntdUI.Panel dockerpanel;
        private AntdUI.Panel grzlpanel;
        private AntdUI.Label grzllabel;
        private AntdUI.Panel dgjlpanel;
        private AntdUI.Label dgjllabel;
        private AntdUI.Panel navpanel;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            dockerpanel = new AntdUI.Panel();
            this.grzlpanel = new AntdUI.Panel();
            this.grzllabel = new AntdUI.Label();
            this.dgjlpanel = new AntdUI.Panel();
            this.dgjllabel = new AntdUI.Label();
            this.navpanel = new AntdUI.Panel();
            this.grzlpanel.SuspendLayout();
            this.dgjlpanel.SuspendLayout();
            this.navpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockerpanel
            // 
            dockerpanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dockerpanel.Location = new Point(118, 3);
            dockerpanel.Name = "dockerpanel";
            dockerpanel.Size = new Size(1138, 695);
            dockerpanel.TabIndex = 1;
            dockerpanel.Text = "panel2";
            // 
            // grzlpanel
            // 
            this.grzlpanel.Controls.Add(this.grzllabel);
            this.grzlpanel.Location = new Point(12, 20);
            this.grzlpanel.Name = "grzlpanel";
            this.grzlpanel.Radius = 2;
            this.grzlpanel.Size = new Size(88, 32);
            this.grzlpanel.TabIndex = 0;
            this.grzlpanel.Text = "panel3";
            // 
            // grzllabel
            // 
            this.grzllabel.BackColor = Color.White;
            this.grzllabel.Location = new Point(12, 4);
            this.grzllabel.Name = "grzllabel";
            this.grzllabel.Size = new Size(63, 23);
            this.grzllabel.TabIndex = 0;
            this.grzllabel.Text = "个人资料";
            this.grzllabel.TextAlign = ContentAlignment.MiddleCenter;
            this.grzllabel.Click += this.grzllabel_Click;
            this.grzllabel.MouseEnter += this.grzllabel_MouseEnter;
            this.grzllabel.MouseLeave += this.grzllabel_MouseLeave;
            // 
            // dgjlpanel
            // 
            this.dgjlpanel.Controls.Add(this.dgjllabel);
            this.dgjlpanel.Location = new Point(12, 68);
            this.dgjlpanel.Name = "dgjlpanel";
            this.dgjlpanel.Radius = 2;
            this.dgjlpanel.Size = new Size(88, 32);
            this.dgjlpanel.TabIndex = 1;
            this.dgjlpanel.Text = "panel4";
            // 
            // dgjllabel
            // 
            this.dgjllabel.BackColor = Color.White;
            this.dgjllabel.Location = new Point(12, 4);
            this.dgjllabel.Name = "dgjllabel";
            this.dgjllabel.Size = new Size(63, 23);
            this.dgjllabel.TabIndex = 0;
            this.dgjllabel.Text = "订购记录";
            this.dgjllabel.TextAlign = ContentAlignment.MiddleCenter;
            this.dgjllabel.Click += this.dgjllabel_Click;
            this.dgjllabel.MouseEnter += this.dgjllabel_MouseEnter;
            this.dgjllabel.MouseLeave += this.dgjllabel_MouseLeave;
            // 
            // navpanel
            // 
            this.navpanel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            this.navpanel.Controls.Add(this.dgjlpanel);
            this.navpanel.Controls.Add(this.grzlpanel);
            this.navpanel.Location = new Point(0, 2);
            this.navpanel.Name = "navpanel";
            this.navpanel.Size = new Size(112, 696);
            this.navpanel.TabIndex = 0;
            this.navpanel.Text = "panel1";
            // 
            // UserCenterControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dockerpanel);
            Controls.Add(this.navpanel);
            this.Name = "UserCenterControl";
            this.Size = new Size(1259, 701);
            this.grzlpanel.ResumeLayout(false);
            this.dgjlpanel.ResumeLayout(false);
            this.navpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

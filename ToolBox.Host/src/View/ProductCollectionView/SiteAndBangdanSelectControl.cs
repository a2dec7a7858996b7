/*
 * Shows two white columns of clickable entries inside a bordered control, zhandianflowLayoutPanel
 * on the left and bangdanflowLayoutPanel on the right, both filled by InitData from SelectItem
 * lists. Entries turn blue while hovered. A click marks the entry blue, raises SiteSwitchEvent
 * with type 1 for the left column or 2 for the right plus the entry's Tag, toggles isShow and
 * hides the control. ControlLocation moves the control to an offset from a point the caller
 * supplies.
 */
using AntdUI;
using ToolBox.Host.View.ProductCollectionView;
using static ToolBox.Host.View.ProductCollectionView.SiteAndBangdanSelectControl;

namespace ToolBox.Host.View.ProductCollectionView
{
    public class SiteAndBangdanSelectControl : UserControl
    {
        /// <summary>
        /// 是否显示状态标记
        /// </summary>
        public bool isShow = false;

        private System.ComponentModel.IContainer components = null;
        private AntdUI.Panel panel1;
        private AntdUI.In.FlowLayoutPanel zhandianflowLayoutPanel;
        private AntdUI.Label label2;
        private AntdUI.Label label1;
        private AntdUI.In.FlowLayoutPanel bangdanflowLayoutPanel;

        public SiteAndBangdanSelectControl()
        {
            InitializeComponent();
            BringToFront();
            // The headers and both columns are set to white so they match the entries' white
            // resting background.
            label1.BackColor = label2.BackColor = Color.White;
            bangdanflowLayoutPanel.BackColor = zhandianflowLayoutPanel.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="siets"></param>
        /// <param name="bangdans"></param>
        public void InitData(List<SelectItem> siets, List<SelectItem> bangdans)
        {
            // Wrapping together with entries as wide as the column puts each entry on its own row;
            // AutoScroll adds a scrollbar once the rows outgrow the 478-pixel column height set in
            // InitializeComponent.
            zhandianflowLayoutPanel.Padding = new Padding(5, 5, 5, 5);
            zhandianflowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
            zhandianflowLayoutPanel.WrapContents = true;
            zhandianflowLayoutPanel.AutoScroll = true;
            // Clearing both columns first means a repeated call replaces the entries instead of
            // appending to them; the old labels are disposed. Empty lists leave a column with no
            // entries.
            foreach (var old in zhandianflowLayoutPanel.Controls.Cast<Control>().ToList()) old.Dispose();
            zhandianflowLayoutPanel.Controls.Clear();

            bangdanflowLayoutPanel.Padding = new Padding(5, 5, 5, 5);
            bangdanflowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
            bangdanflowLayoutPanel.WrapContents = true;
            bangdanflowLayoutPanel.AutoScroll = true;
            foreach (var old in bangdanflowLayoutPanel.Controls.Cast<Control>().ToList()) old.Dispose();
            bangdanflowLayoutPanel.Controls.Clear();

            // Each SelectItem's Text becomes the entry's text and its Tag is stored on the label;
            // the click handler casts that Tag to int, so it must hold a boxed int.
            foreach (var item in siets)
            {
                AntdUI.Label label = new AntdUI.Label();
                label.BackColor = Color.White;
                label.MouseEnter += LabelMouseEnter;
                label.MouseLeave += LabelMouseLeave;
                label.Click += SiteLabel_Click;
                label.Text = item.Text;
                label.Tag = item.Tag;
                label.Height = 30;
                label.Width = zhandianflowLayoutPanel.Width;
                zhandianflowLayoutPanel.Controls.Add(label);
            }

            // These entries are built like the left column's, but their clicks go to
            // BngdanLabel_Click, which reports type 2.
            foreach (var item in bangdans)
            {
                AntdUI.Label label = new AntdUI.Label();
                label.BackColor = Color.White;
                label.MouseEnter += LabelMouseEnter;
                label.MouseLeave += LabelMouseLeave;
                label.Click += BngdanLabel_Click;
                label.Text = item.Text;
                label.Tag = item.Tag;
                label.Height = 30;
                label.Width = zhandianflowLayoutPanel.Width;
                bangdanflowLayoutPanel.Controls.Add(label);
            }
        }

        /// <summary>
        /// 处理站点切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SiteLabel_Click(object sender, EventArgs e)
        {
            // The entry stays blue after the click until the mouse leaves it, when LabelMouseLeave
            // resets it to white.
            var label = (AntdUI.Label)sender;
            label.BackColor = Color.FromArgb(22, 119, 255);
            // Type 1 tells subscribers that the tag came from the left column.
            SiteSwitchEvent.Invoke(1, (int)label.Tag);
            isShow = !isShow;
            this.Hide();
        }
        /// <summary>
        /// 处理榜单切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BngdanLabel_Click(object sender, EventArgs e)
        {
            var label = (AntdUI.Label)sender;
            label.BackColor = Color.FromArgb(22, 119, 255);
            SiteSwitchEvent.Invoke(2, (int)label.Tag);
            isShow = !isShow;
            this.Hide();
        }

        /// <summary>
        /// The hover highlight uses the same blue (22, 119, 255) as a clicked entry, with white
        /// text; LabelMouseLeave undoes both.
        /// </summary>
        private void LabelMouseEnter(object sender, EventArgs e)
        {
            AntdUI.Label label = (AntdUI.Label)sender;
            label.BackColor = Color.FromArgb(22, 119, 255);
            label.ForeColor = Color.White;
        }

        private void LabelMouseLeave(object sender, EventArgs e)
        {
            AntdUI.Label label = (AntdUI.Label)sender;
            label.BackColor = Color.White;
            label.ForeColor = Color.Black;
        }

        /// <summary>
        /// 控件位置
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="loacltionx"></param>
        /// <param name="locationy"></param>
        public void ControlLocation(int width, int height, int loacltionx, int locationy)
        {
            // Without a parent the call does nothing. Otherwise the new top-left is the given
            // point shifted by width and height: (100, 40) with width 80 and height 30 gives (180,
            // 70).
            if (this.Parent != null)
            {
                this.Location = new Point(loacltionx + width, locationy + height);
            }
        }

        /// <summary>
        /// 点击切换事件
        /// </summary>
        /// <param name="type"></param>
        /// <param name="tag"></param>
        public delegate void SiteSwitch(int type,int tag);
        /// <summary>
        /// Raised on each entry click before the control hides; handlers get the column type (1 or
        /// 2) and the entry's int Tag.
        /// </summary>
        public event SiteSwitch SiteSwitchEvent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the two columns side by side under bold headers: the left column at x 0 with
        /// width 132, the right at x 138 with width 146, both starting at y 29 below the 23-pixel
        /// headers.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new AntdUI.Panel();
            bangdanflowLayoutPanel = new AntdUI.In.FlowLayoutPanel();
            zhandianflowLayoutPanel = new AntdUI.In.FlowLayoutPanel();
            label2 = new AntdUI.Label();
            label1 = new AntdUI.Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(bangdanflowLayoutPanel);
            panel1.Controls.Add(zhandianflowLayoutPanel);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Location = new Point(0, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(291, 504);
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // bangdanflowLayoutPanel
            // 
            bangdanflowLayoutPanel.Location = new Point(138, 29);
            bangdanflowLayoutPanel.Name = "bangdanflowLayoutPanel";
            bangdanflowLayoutPanel.Size = new Size(146, 478);
            bangdanflowLayoutPanel.TabIndex = 3;
            // 
            // zhandianflowLayoutPanel
            // 
            zhandianflowLayoutPanel.Location = new Point(0, 29);
            zhandianflowLayoutPanel.Name = "zhandianflowLayoutPanel";
            zhandianflowLayoutPanel.Size = new Size(132, 478);
            zhandianflowLayoutPanel.TabIndex = 2;
            // 
            // label2
            // 
            label2.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label2.Location = new Point(138, 3);
            label2.Name = "label2";
            label2.Size = new Size(146, 23);
            label2.TabIndex = 1;
            label2.Text = "选择榜单";
            // 
            // label1
            // 
            label1.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label1.Location = new Point(3, 3);
            label1.Name = "label1";
            label1.Size = new Size(129, 23);
            label1.TabIndex = 0;
            label1.Text = "选择站点";
            // 
            // SiteAndBangdanSelectControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "SiteAndBangdanSelectControl";
            Size = new Size(290, 510);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

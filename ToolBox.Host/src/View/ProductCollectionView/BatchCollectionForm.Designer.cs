using ToolBox.Host.View.Common;

namespace ToolBox.Host.View.ProductCollectionView
{
    partial class BatchCollectionForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel = new AntdUI.Panel();
            panel1 = new AntdUI.Panel();
            packradio = new AntdUI.Radio();
            videoradio = new AntdUI.Radio();
            picradio = new AntdUI.Radio();
            okbutton = new AntdUI.Button();
            cancelbutton = new AntdUI.Button();
            input = new AntdUI.Input();
            desclabel = new AntdUI.Label();
            windowBar1 = new AntdUI.WindowBar();
            panel.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel
            // 
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel.BorderColor = Color.White;
            panel.Controls.Add(panel1);
            panel.Controls.Add(input);
            panel.Controls.Add(desclabel);
            panel.Location = new Point(1, 1);
            panel.Name = "panel";
            panel.Size = new Size(713, 444);
            panel.TabIndex = 0;
            panel.Text = "panel";
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(packradio);
            panel1.Controls.Add(videoradio);
            panel1.Controls.Add(picradio);
            panel1.Controls.Add(okbutton);
            panel1.Controls.Add(cancelbutton);
            panel1.Location = new Point(17, 390);
            panel1.Name = "panel1";
            panel1.Size = new Size(685, 51);
            panel1.TabIndex = 6;
            panel1.Text = "panel1";
            // 
            // packradio
            // 
            packradio.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            packradio.AutoCheck = true;
            packradio.Location = new Point(192, 15);
            packradio.Name = "packradio";
            packradio.Size = new Size(115, 23);
            packradio.TabIndex = 10;
            packradio.Text = "导出数据包";
            // 
            // videoradio
            // 
            videoradio.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            videoradio.AutoCheck = true;
            videoradio.Location = new Point(90, 15);
            videoradio.Name = "videoradio";
            videoradio.Size = new Size(82, 23);
            videoradio.TabIndex = 9;
            videoradio.Text = "下载视频";
            // 
            // picradio
            // 
            picradio.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            picradio.AutoCheck = true;
            picradio.Location = new Point(0, 15);
            picradio.Name = "picradio";
            picradio.Size = new Size(75, 23);
            picradio.TabIndex = 8;
            picradio.Text = "下载图片";
            // 
            // okbutton
            // 
            okbutton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okbutton.BorderWidth = 3F;
            okbutton.Location = new Point(589, 8);
            okbutton.Name = "okbutton";
            okbutton.Radius = 3;
            okbutton.Size = new Size(75, 40);
            okbutton.TabIndex = 7;
            okbutton.Text = "确定";
            okbutton.Type = AntdUI.TTypeMini.Primary;
            okbutton.Click += okbutton_Click;
            // 
            // cancelbutton
            // 
            cancelbutton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelbutton.BorderWidth = 3F;
            cancelbutton.Location = new Point(508, 8);
            cancelbutton.Name = "cancelbutton";
            cancelbutton.Radius = 3;
            cancelbutton.Size = new Size(75, 40);
            cancelbutton.TabIndex = 6;
            cancelbutton.Text = "取消";
            cancelbutton.Click += cancelbutton_Click;
            // 
            // input
            // 
            input.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            input.Location = new Point(11, 78);
            input.Multiline = true;
            input.Name = "input";
            input.Size = new Size(691, 306);
            input.TabIndex = 2;
            input.TextChanged += input_TextChanged;
            // 
            // desclabel
            // 
            desclabel.Location = new Point(11, 49);
            desclabel.Name = "desclabel";
            desclabel.Size = new Size(416, 23);
            desclabel.TabIndex = 1;
            desclabel.Text = "将商品详情地址复制到下面的文本框中，点击【确认】可创建相应的任务";
            // 
            // windowBar1
            // 
            windowBar1.Font = new Font("Microsoft YaHei UI", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 134);
            windowBar1.Location = new Point(1, 1);
            windowBar1.Name = "windowBar1";
            windowBar1.ShowIcon = false;
            windowBar1.Size = new Size(713, 43);
            windowBar1.TabIndex = 7;
            windowBar1.Text = "批量创建采集任务";
            // 
            // BatchCollectionForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(715, 446);
            Controls.Add(windowBar1);
            Controls.Add(panel);
            Name = "BatchCollectionForm";
            Text = "批量创建采集任务";
            panel.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Panel panel;
        private AntdUI.Label desclabel;
        private AntdUI.Input input;
        private AntdUI.Panel panel1;
        private AntdUI.Button cancelbutton;
        private AntdUI.Button okbutton;
        private AntdUI.Radio picradio;
        private AntdUI.Radio packradio;
        private AntdUI.Radio videoradio;
        private AntdUI.WindowBar windowBar1;
    }
}

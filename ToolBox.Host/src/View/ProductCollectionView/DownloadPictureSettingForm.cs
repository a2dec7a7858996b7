/*
 * A settings dialog that collects which product picture groups and which file formats to download,
 * whether to pad main pictures with white borders, and shows an export path. Each checkbox's
 * CheckedChanged handler copies its state into a matching public bool, and two "select all" boxes
 * set their groups by assigning the child boxes, which fires those handlers in turn. The OK button
 * sets result to 2 before closing, while the cancel button and any other close leave it at 0. A
 * caller can pass the path in through SetInput, then read result and the flags once the dialog has
 * closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AntdUI;
using Window = AntdUI.Window;

namespace ToolBox.Host.View.ProductCollectionView;

/// <summary>
/// Output leaves only through the public fields; nothing in this class sets the form's
/// DialogResult.
/// </summary>
public class DownloadPictureSettingForm : Window
{
    private System.ComponentModel.IContainer components = null;

    private WindowBar windowBar1;
    private AntdUI.Panel panel1;
    private AntdUI.Label label1;
    private AntdUI.Label label2;
    private Checkbox allcheckbox;
    private Checkbox speccheckbox;
    private Checkbox mobilecheckbox;
    private Checkbox desccheckbox;
    private Checkbox mainpiccheckbox;
    private Checkbox addwhitecheckbox;
    private Divider divider1;
    private AntdUI.Label label3;
    private AntdUI.Label label4;
    private Checkbox gifcheckbox;
    private Checkbox pngcheckbox;
    private Checkbox jpegcheckbox;
    private Checkbox jpgcheckbox;
    private Checkbox all2checkbox;
    private Checkbox bmpcheckbox;
    private AntdUI.Label label5;
    private Input input1;

    /// <summary>
    /// These flags change only through the checkbox CheckedChanged handlers. They are meant to be
    /// read after the dialog has closed.
    /// </summary>
    public bool mainPicChecked = false;
    public bool descChecked = false;
    public bool mobileChecked = false;
    public bool specChecked = false;
    public bool addWhiteChecked = false;
    /// <summary>
    /// .jpg and .jpeg are separate flags, each tied to its own checkbox.
    /// </summary>
    public bool jpgChecked = false;
    public bool pngChecked = false;
    public bool jpegChecked = false;
    public bool gifChecked = false;
    public bool bmpChecked = false;

    /// 结果（0：取消，2：确认）
    public int result = 0;
    private AntdUI.Button backbutton;
    private AntdUI.Button okbutton;

    /// <summary>
    /// InitializeComponent must run first because InitStyle reads and sets the controls it creates
    /// and relies on the handlers it wires.
    /// </summary>
    public DownloadPictureSettingForm()
    {
        InitializeComponent();
        InitStyle();
        this.FormClosing += DownloadPictureSettingForm_FormClosing;
    }
    
    private void InitStyle()
    {
        this.StartPosition = FormStartPosition.CenterParent;
        // A chained assignment takes its value from the rightmost term, so every control listed
        // gets Color.White.
        windowBar1.BackColor = all2checkbox.BackColor = allcheckbox.BackColor = speccheckbox.BackColor = mainpiccheckbox.BackColor
            = mobilecheckbox.BackColor = desccheckbox.BackColor = addwhitecheckbox.BackColor = divider1.BackColor = jpegcheckbox.BackColor
                = pngcheckbox.BackColor = jpgcheckbox.BackColor = gifcheckbox.BackColor = bmpcheckbox.BackColor =  panel1.BackColor = Color.White;
        // Greys the two hint labels beside the "range" and "format" headings.
        label2.ForeColor = label4.ForeColor = Color.FromArgb(164, 164, 164);
        // Runs after InitializeComponent has wired the CheckedChanged handlers, so ticking both
        // "select all" boxes cascades to every child box and sets the public flags to true.
        // Without this step every flag stays false until the user clicks.
        all2checkbox.Checked = allcheckbox.Checked = true;
    }
    

    /// <summary>
    /// Any close other than the OK button, such as the window bar or Alt+F4, leaves result at 0,
    /// which means cancelled.
    /// </summary>
    private void DownloadPictureSettingForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Any value other than 2 is reset to 0, including one written from outside through the
        // public field.
        if (result != 2)
        {
            result = 0;
        }
    }
    
    private void okbutton_Click(object sender, EventArgs e)
    {
        // Set before Close so that the FormClosing handler keeps the confirmed value.
        result = 2;
        this.Close();
    }

    private void allcheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        // This "select all" box also drives the white-padding option, so checking it turns padding
        // on as well. Unticking one child box later does not untick this box.
        speccheckbox.Checked=addwhitecheckbox.Checked=mobilecheckbox.Checked=desccheckbox.Checked=mainpiccheckbox.Checked = e.Value;
    }

    /// <summary>
    /// Covers only the five format boxes. Each child assignment raises that box's own handler, so
    /// unticking this box sets all five format flags to false.
    /// </summary>
    private void all2checkbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        gifcheckbox.Checked=bmpcheckbox.Checked = jpegcheckbox.Checked=pngcheckbox.Checked = jpgcheckbox.Checked = e.Value;
    }

    private void backbutton_Click(object sender, EventArgs e)
    {
        // Setting 0 before Close means the FormClosing handler also leaves it at 0.
        result = 0;
        this.Close();
    }

    /// <summary>
    /// The box is read-only and nothing reads the path back from it, so it is for display only.
    /// </summary>
    public void SetInput(string path)
    {
        // The text is only shown; no code here checks that the path exists.
        input1.Text = path;
    }

    /// <summary>
    /// Each handler below mirrors one checkbox into its flag. A flag changes only when its box
    /// raises CheckedChanged, whether from a click or a cascade from a select-all box.
    /// </summary>
    private void mainpiccheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        mainPicChecked = e.Value;
    }

    private void desccheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        descChecked = e.Value;
    }

    private void mobilecheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        mobileChecked = e.Value;
    }

    private void speccheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        specChecked = e.Value;
    }
    /// <summary>
    /// Padding is kept as its own flag and is not tied to mainPicChecked.
    /// </summary>
    private void addwhitecheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        addWhiteChecked = e.Value;
    }

    private void jpgcheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        jpgChecked = e.Value;
    }

    private void jpegcheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        jpegChecked = e.Value;
    }

    private void pngcheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        pngChecked = e.Value;
    }

    private void gifcheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        gifChecked = e.Value;
    }

    private void bmpcheckbox_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
    {
        bmpChecked = e.Value;
    }

    /// <summary>
    /// InitializeComponent never assigns components, so it stays null and only base.Dispose
    /// releases the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region 代码由设计器生成

    /// <summary>
    /// 设计器支持所需的方法 - 不要修改
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        windowBar1 = new AntdUI.WindowBar();
        panel1 = new AntdUI.Panel();
        okbutton = new AntdUI.Button();
        backbutton = new AntdUI.Button();
        input1 = new Input();
        label5 = new AntdUI.Label();
        bmpcheckbox = new Checkbox();
        gifcheckbox = new Checkbox();
        pngcheckbox = new Checkbox();
        jpegcheckbox = new Checkbox();
        jpgcheckbox = new Checkbox();
        all2checkbox = new Checkbox();
        label4 = new AntdUI.Label();
        label3 = new AntdUI.Label();
        divider1 = new Divider();
        addwhitecheckbox = new Checkbox();
        speccheckbox = new Checkbox();
        mobilecheckbox = new Checkbox();
        desccheckbox = new Checkbox();
        mainpiccheckbox = new Checkbox();
        allcheckbox = new Checkbox();
        label2 = new AntdUI.Label();
        label1 = new AntdUI.Label();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // windowBar1
        // 
        windowBar1.Location = new System.Drawing.Point(1, 4);
        windowBar1.Margin = new System.Windows.Forms.Padding(4);
        windowBar1.MaximizeBox = false;
        windowBar1.MinimizeBox = false;
        windowBar1.Name = "windowBar1";
        windowBar1.ShowIcon = false;
        windowBar1.Size = new System.Drawing.Size(510, 30);
        windowBar1.TabIndex = 0;
        windowBar1.Text = "下载图片设置";
        // 
        // panel1
        // 
        panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        panel1.Controls.Add(okbutton);
        panel1.Controls.Add(backbutton);
        panel1.Controls.Add(input1);
        panel1.Controls.Add(label5);
        panel1.Controls.Add(bmpcheckbox);
        panel1.Controls.Add(gifcheckbox);
        panel1.Controls.Add(pngcheckbox);
        panel1.Controls.Add(jpegcheckbox);
        panel1.Controls.Add(jpgcheckbox);
        panel1.Controls.Add(all2checkbox);
        panel1.Controls.Add(label4);
        panel1.Controls.Add(label3);
        panel1.Controls.Add(divider1);
        panel1.Controls.Add(addwhitecheckbox);
        panel1.Controls.Add(speccheckbox);
        panel1.Controls.Add(mobilecheckbox);
        panel1.Controls.Add(desccheckbox);
        panel1.Controls.Add(mainpiccheckbox);
        panel1.Controls.Add(allcheckbox);
        panel1.Controls.Add(label2);
        panel1.Controls.Add(label1);
        panel1.Location = new System.Drawing.Point(1, 34);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(510, 278);
        panel1.TabIndex = 1;
        panel1.Text = "panel1";
        // 
        // okbutton
        // 
        okbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        okbutton.BorderWidth = 3F;
        okbutton.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        okbutton.Location = new System.Drawing.Point(418, 223);
        okbutton.Name = "okbutton";
        okbutton.Radius = 3;
        okbutton.Size = new System.Drawing.Size(89, 43);
        okbutton.TabIndex = 21;
        okbutton.Text = "确定";
        okbutton.Type = TTypeMini.Primary;
        okbutton.Click += okbutton_Click;
        // 
        // backbutton
        // 
        backbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        backbutton.BorderWidth = 3F;
        backbutton.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        backbutton.Location = new System.Drawing.Point(323, 223);
        backbutton.Name = "backbutton";
        backbutton.Radius = 3;
        backbutton.Size = new System.Drawing.Size(89, 43);
        backbutton.TabIndex = 20;
        backbutton.Text = "取消";
        backbutton.Click += backbutton_Click;
        // 
        // input1
        // 
        input1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        input1.Location = new System.Drawing.Point(86, 178);
        input1.Name = "input1";
        input1.Radius = 3;
        input1.ReadOnly = true;
        input1.Size = new System.Drawing.Size(411, 32);
        input1.TabIndex = 19;
        // 
        // label5
        // 
        label5.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
        label5.Location = new System.Drawing.Point(10, 181);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(70, 23);
        label5.TabIndex = 18;
        label5.Text = "导出路径";
        // 
        // bmpcheckbox
        // 
        bmpcheckbox.AutoCheck = true;
        bmpcheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        bmpcheckbox.Location = new System.Drawing.Point(359, 141);
        bmpcheckbox.Name = "bmpcheckbox";
        bmpcheckbox.Size = new System.Drawing.Size(70, 23);
        bmpcheckbox.TabIndex = 17;
        bmpcheckbox.Text = ".bmp";
        bmpcheckbox.CheckedChanged += bmpcheckbox_CheckedChanged;
        // 
        // gifcheckbox
        // 
        gifcheckbox.AutoCheck = true;
        gifcheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        gifcheckbox.Location = new System.Drawing.Point(283, 141);
        gifcheckbox.Name = "gifcheckbox";
        gifcheckbox.Size = new System.Drawing.Size(70, 23);
        gifcheckbox.TabIndex = 16;
        gifcheckbox.Text = ".gif";
        gifcheckbox.CheckedChanged += gifcheckbox_CheckedChanged;
        // 
        // pngcheckbox
        // 
        pngcheckbox.AutoCheck = true;
        pngcheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        pngcheckbox.Location = new System.Drawing.Point(207, 141);
        pngcheckbox.Name = "pngcheckbox";
        pngcheckbox.Size = new System.Drawing.Size(70, 23);
        pngcheckbox.TabIndex = 15;
        pngcheckbox.Text = ".png";
        pngcheckbox.CheckedChanged += pngcheckbox_CheckedChanged;
        // 
        // jpegcheckbox
        // 
        jpegcheckbox.AutoCheck = true;
        jpegcheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        jpegcheckbox.Location = new System.Drawing.Point(131, 141);
        jpegcheckbox.Name = "jpegcheckbox";
        jpegcheckbox.Size = new System.Drawing.Size(70, 23);
        jpegcheckbox.TabIndex = 14;
        jpegcheckbox.Text = ".jpeg";
        jpegcheckbox.CheckedChanged += jpegcheckbox_CheckedChanged;
        // 
        // jpgcheckbox
        // 
        jpgcheckbox.AutoCheck = true;
        jpgcheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        jpgcheckbox.Location = new System.Drawing.Point(72, 141);
        jpgcheckbox.Name = "jpgcheckbox";
        jpgcheckbox.Size = new System.Drawing.Size(53, 23);
        jpgcheckbox.TabIndex = 13;
        jpgcheckbox.Text = ".jpg";
        jpgcheckbox.CheckedChanged += jpgcheckbox_CheckedChanged;
        // 
        // all2checkbox
        // 
        all2checkbox.AutoCheck = true;
        all2checkbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        all2checkbox.Location = new System.Drawing.Point(10, 141);
        all2checkbox.Name = "all2checkbox";
        all2checkbox.Size = new System.Drawing.Size(56, 23);
        all2checkbox.TabIndex = 12;
        all2checkbox.Text = "全选";
        all2checkbox.CheckedChanged += all2checkbox_CheckedChanged;
        // 
        // label4
        // 
        label4.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        label4.Location = new System.Drawing.Point(86, 112);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(155, 23);
        label4.TabIndex = 11;
        label4.Text = "仅下载已勾选格式的图片";
        // 
        // label3
        // 
        label3.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
        label3.Location = new System.Drawing.Point(10, 112);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(70, 23);
        label3.TabIndex = 10;
        label3.Text = "图片格式";
        // 
        // divider1
        // 
        divider1.Location = new System.Drawing.Point(6, 90);
        divider1.Name = "divider1";
        divider1.Size = new System.Drawing.Size(491, 16);
        divider1.TabIndex = 9;
        divider1.Text = "";
        // 
        // addwhitecheckbox
        // 
        addwhitecheckbox.AutoCheck = true;
        addwhitecheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        addwhitecheckbox.Location = new System.Drawing.Point(10, 61);
        addwhitecheckbox.Name = "addwhitecheckbox";
        addwhitecheckbox.Size = new System.Drawing.Size(195, 23);
        addwhitecheckbox.TabIndex = 8;
        addwhitecheckbox.Text = "主图添加白边，形成800*800";
        addwhitecheckbox.CheckedChanged += addwhitecheckbox_CheckedChanged;
        // 
        // speccheckbox
        // 
        speccheckbox.AutoCheck = true;
        speccheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        speccheckbox.Location = new System.Drawing.Point(365, 32);
        speccheckbox.Name = "speccheckbox";
        speccheckbox.Size = new System.Drawing.Size(95, 23);
        speccheckbox.TabIndex = 7;
        speccheckbox.Text = "下载颜色图";
        speccheckbox.CheckedChanged += speccheckbox_CheckedChanged;
        // 
        // mobilecheckbox
        // 
        mobilecheckbox.AutoCheck = true;
        mobilecheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        mobilecheckbox.Location = new System.Drawing.Point(261, 32);
        mobilecheckbox.Name = "mobilecheckbox";
        mobilecheckbox.Size = new System.Drawing.Size(95, 23);
        mobilecheckbox.TabIndex = 6;
        mobilecheckbox.Text = "下载手机图";
        mobilecheckbox.CheckedChanged += mobilecheckbox_CheckedChanged;
        // 
        // desccheckbox
        // 
        desccheckbox.AutoCheck = true;
        desccheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        desccheckbox.Location = new System.Drawing.Point(162, 32);
        desccheckbox.Name = "desccheckbox";
        desccheckbox.Size = new System.Drawing.Size(93, 23);
        desccheckbox.TabIndex = 5;
        desccheckbox.Text = "下载描述图";
        desccheckbox.CheckedChanged += desccheckbox_CheckedChanged;
        // 
        // mainpiccheckbox
        // 
        mainpiccheckbox.AutoCheck = true;
        mainpiccheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        mainpiccheckbox.Location = new System.Drawing.Point(72, 32);
        mainpiccheckbox.Name = "mainpiccheckbox";
        mainpiccheckbox.Size = new System.Drawing.Size(87, 23);
        mainpiccheckbox.TabIndex = 3;
        mainpiccheckbox.Text = "下载主图";
        mainpiccheckbox.CheckedChanged += mainpiccheckbox_CheckedChanged;
        // 
        // allcheckbox
        // 
        allcheckbox.AutoCheck = true;
        allcheckbox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        allcheckbox.Location = new System.Drawing.Point(10, 32);
        allcheckbox.Name = "allcheckbox";
        allcheckbox.Size = new System.Drawing.Size(56, 23);
        allcheckbox.TabIndex = 2;
        allcheckbox.Text = "全选";
        allcheckbox.CheckedChanged += allcheckbox_CheckedChanged;
        // 
        // label2
        // 
        label2.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        label2.Location = new System.Drawing.Point(86, 3);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(155, 23);
        label2.TabIndex = 1;
        label2.Text = "仅下载已勾选范围的图片";
        // 
        // label1
        // 
        label1.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
        label1.Location = new System.Drawing.Point(10, 3);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(70, 23);
        label1.TabIndex = 0;
        label1.Text = "图片范围";
        // 
        // DownloadPictureSettingForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(516, 312);
        Controls.Add(panel1);
        Controls.Add(windowBar1);
        Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
        Margin = new System.Windows.Forms.Padding(4);
        Name = "DownloadPictureSettingForm";
        ShowIcon = false;
        Text = "DownloadPictureSettingForm";
        panel1.ResumeLayout(false);
        ResumeLayout(false);

    }

    #endregion
}

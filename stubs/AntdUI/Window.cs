// Stand-in for the AntdUI control library: a borderless window and the title bar drawn inside it.
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI;

/// <summary>A form with no system frame; its WindowBar serves as the title bar. A form's designer may
/// still give it a frame of its own.</summary>
public class Window : Form
{
    public Window()
    {
        FormBorderStyle = FormBorderStyle.None;
    }
}

/// <summary>Title bar: shows Text, moves the form when dragged, and has minimise and close buttons.</summary>
public class WindowBar : Control
{
    private readonly System.Windows.Forms.Label title = new System.Windows.Forms.Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
    private readonly System.Windows.Forms.Button minimize = new System.Windows.Forms.Button { Text = "—", Dock = DockStyle.Right, Width = 40, FlatStyle = FlatStyle.Flat, TabStop = false };
    private readonly System.Windows.Forms.Button close = new System.Windows.Forms.Button { Text = "✕", Dock = DockStyle.Right, Width = 40, FlatStyle = FlatStyle.Flat, TabStop = false };
    private Point dragFrom;

    public WindowBar()
    {
        minimize.FlatAppearance.BorderSize = close.FlatAppearance.BorderSize = 0;
        Controls.Add(title);
        Controls.Add(minimize);
        Controls.Add(close);
        close.Click += (s, e) => FindForm()?.Close();
        minimize.Click += (s, e) =>
        {
            var form = FindForm();
            if (form != null)
            {
                form.WindowState = FormWindowState.Minimized;
            }
        };
        title.MouseDown += (s, e) => dragFrom = e.Location;
        title.MouseMove += (s, e) =>
        {
            var form = FindForm();
            if (e.Button == MouseButtons.Left && form != null)
            {
                form.Location = new Point(form.Left + e.X - dragFrom.X, form.Top + e.Y - dragFrom.Y);
            }
        };
    }

    public bool ShowIcon { get; set; } = true;

    /// <summary>Kept for the caller; the bar has no maximise button.</summary>
    public bool MaximizeBox { get; set; } = true;

    private bool minimizeBox = true;

    public bool MinimizeBox
    {
        get => minimizeBox;
        set => minimize.Visible = minimizeBox = value;
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        title.Text = Text;
    }
}

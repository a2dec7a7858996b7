// Stand-in for the AntdUI control library: Message (a notice that closes itself), Modal (a blocking
// OK/Cancel box) and Spin (work run off the UI thread under a "loading" cover), as plain WinForms windows.
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI;

public static class Message
{
    public static void success(Form form, string text, Font font) => open(new Config(form, text, TType.Success) { Font = font });

    public static void warn(Form form, string text, Font font) => open(new Config(form, text, TType.Warn) { Font = font });

    public static void error(Form form, string text, Font font) => open(new Config(form, text, TType.Error) { Font = font });

    /// <summary>Shows the notice at the top of the form (or of the screen when the form is null or gone)
    /// without waiting; it closes itself after AutoClose seconds. Called off the UI thread, it is shown on
    /// the form's thread.</summary>
    public static void open(Config config)
    {
        var owner = Alive(config.Form);
        if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
        {
            try
            {
                owner.BeginInvoke(new Action(() => Show(config, Alive(owner))));
            }
            catch (InvalidOperationException)
            {
                // The form closed meanwhile: the notice has nowhere to go.
            }
            return;
        }
        Show(config, owner);
    }

    private static void Show(Config config, Form owner)
    {
        var font = config.Font ?? owner?.Font ?? SystemFonts.MessageBoxFont;
        var text = Mark(config.Icon) + config.Text;
        var size = TextRenderer.MeasureText(text, font);
        var notice = new Notice
        {
            FormBorderStyle = FormBorderStyle.None,
            ShowInTaskbar = false,
            StartPosition = FormStartPosition.Manual,
            BackColor = Color.White,
            ClientSize = new Size(size.Width + 32, size.Height + 20),
        };
        notice.Controls.Add(new System.Windows.Forms.Label
        {
            Dock = DockStyle.Fill,
            Text = text,
            Font = font,
            ForeColor = Colour(config.Icon),
            TextAlign = ContentAlignment.MiddleCenter,
            BorderStyle = BorderStyle.FixedSingle,
        });
        var area = owner != null && owner.Visible ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
        notice.Location = new Point(area.Left + (area.Width - notice.Width) / 2, area.Top + 60);
        var timer = new System.Windows.Forms.Timer { Interval = Math.Max(1, config.AutoClose) * 1000 };
        timer.Tick += (s, e) => notice.Close();
        notice.FormClosed += (s, e) =>
        {
            timer.Dispose();
            notice.Dispose();
        };
        if (owner != null && owner.Visible)
        {
            notice.Show(owner);
        }
        else
        {
            notice.TopMost = true;
            notice.Show();
        }
        timer.Start();
    }

    /// <summary>The form, or null when there is none or it is closing.</summary>
    internal static Form Alive(Form form) => form != null && !form.IsDisposed && !form.Disposing ? form : null;

    internal static string Mark(TType type) => type switch
    {
        TType.Success => "✔ ",
        TType.Warn => "! ",
        TType.Error => "✖ ",
        TType.Info => "i ",
        _ => "",
    };

    internal static Color Colour(TType type) => type switch
    {
        TType.Success => Color.FromArgb(82, 196, 26),
        TType.Warn => Color.FromArgb(250, 140, 22),
        TType.Error => Color.FromArgb(245, 34, 45),
        TType.Info => Color.FromArgb(22, 119, 255),
        _ => SystemColors.ControlText,
    };

    public class Config
    {
        public Config(Form form, string text, TType icon)
        {
            Form = form;
            Text = text;
            Icon = icon;
        }

        public Form Form { get; set; }

        public string Text { get; set; }

        public TType Icon { get; set; }

        public Font Font { get; set; }

        /// <summary>Seconds before the notice closes.</summary>
        public int AutoClose { get; set; } = 3;
    }

    private class Notice : Form
    {
        protected override bool ShowWithoutActivation => true;
    }
}

public static class Modal
{
    public static DialogResult open(Form form, string title, string content, TType icon) =>
        open(new Config(form, title, content) { Icon = icon });

    /// <summary>Shows a box with the title, the content and OK/Cancel buttons and waits for the person.
    /// Returns OK or Cancel (closing the box is Cancel). With a null form the box is owned by no window;
    /// called off the UI thread, it is shown on the form's thread and this call waits for it.</summary>
    public static DialogResult open(Config config)
    {
        var owner = Message.Alive(config.Form);
        if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
        {
            return (DialogResult)owner.Invoke(new Func<Config, DialogResult>(open), config);
        }
        owner = owner?.TopLevel == true ? owner : owner?.TopLevelControl as Form;
        var font = config.Font ?? owner?.Font ?? SystemFonts.MessageBoxFont;
        using var dialog = new Form
        {
            Text = config.Title,
            Font = font,
            FormBorderStyle = FormBorderStyle.FixedDialog,
            MinimizeBox = false,
            MaximizeBox = false,
            ShowInTaskbar = owner == null,
            StartPosition = owner != null && owner.Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Padding = new Padding(16),
        };
        var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Dock = DockStyle.Fill };
        layout.Controls.Add(new System.Windows.Forms.Label
        {
            AutoSize = true,
            Text = Message.Mark(config.Icon) + config.Title,
            Font = new Font(font, FontStyle.Bold),
            ForeColor = Message.Colour(config.Icon),
            Margin = new Padding(0, 0, 0, 8),
        });
        layout.Controls.Add(new System.Windows.Forms.Label
        {
            AutoSize = true,
            MaximumSize = new Size(420, 0),
            MinimumSize = new Size(260, 0),
            Text = config.Content,
            Margin = new Padding(0, 0, 0, 16),
        });
        var buttons = new System.Windows.Forms.FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
        var cancel = new System.Windows.Forms.Button { Text = "取消", DialogResult = DialogResult.Cancel, AutoSize = true };
        var ok = new System.Windows.Forms.Button { Text = "确定", DialogResult = DialogResult.OK, AutoSize = true };
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);
        layout.Controls.Add(buttons);
        dialog.Controls.Add(layout);
        dialog.AcceptButton = ok;
        dialog.CancelButton = cancel;
        dialog.Shown += (s, e) => ok.Focus();
        var result = owner != null && owner.Visible ? dialog.ShowDialog(owner) : dialog.ShowDialog();
        return result == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
    }

    public class Config
    {
        public Config(Form form, string title, string content)
        {
            Form = form;
            Title = title;
            Content = content;
        }

        public Form Form { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public TType Icon { get; set; }

        public Font Font { get; set; }

        /// <summary>Kept for the caller; the stand-in does not darken the owner.</summary>
        public bool Mask { get; set; }
    }
}

public static class Spin
{
    /// <summary>Covers the control with a "loading" label, runs the action on a pool thread and returns at
    /// once; the cover goes when the action returns.</summary>
    public static void open(Control control, Action<Config> action)
    {
        var config = new Config();
        var cover = new System.Windows.Forms.Label { Text = "加载中...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.FromArgb(245, 245, 245) };
        control.Controls.Add(cover);
        cover.BringToFront();
        Task.Run(() =>
        {
            try
            {
                action(config);
            }
            finally
            {
                void Remove()
                {
                    control.Controls.Remove(cover);
                    cover.Dispose();
                }
                if (control.IsHandleCreated && !control.IsDisposed)
                {
                    control.BeginInvoke(new Action(Remove));
                }
            }
        });
    }

    public class Config
    {
    }
}

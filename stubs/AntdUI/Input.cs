// Stand-in for the AntdUI control library: its text input, a WinForms TextBox with a grey placeholder
// and a suffix label.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AntdUI;

/// <summary>
/// Wraps a WinForms TextBox with a grey placeholder label and a suffix label laid out beside it,
/// whereas AntdUI's Input draws its own text box.
/// </summary>
public class Input : Control
{
    private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.FixedSingle };
    private readonly System.Windows.Forms.Label suffix = new System.Windows.Forms.Label { AutoSize = true, Visible = false };
    private readonly System.Windows.Forms.Label placeholder = new System.Windows.Forms.Label { AutoSize = true, ForeColor = Color.Gray, Visible = false };
    private string lastText = string.Empty;
    private bool autoScroll;

    public Input()
    {
        Controls.Add(placeholder);
        Controls.Add(box);
        Controls.Add(suffix);
        placeholder.BringToFront();
        placeholder.Click += (s, e) => box.Focus();
        box.TextChanged += (s, e) =>
        {
            // Raised only when the text really differs from the last one seen.
            if (box.Text != lastText)
            {
                lastText = box.Text;
                ShowPlaceholder();
                OnTextChanged(EventArgs.Empty);
            }
        };
        box.MouseLeave += (s, e) => OnMouseLeave(e);
        box.GotFocus += (s, e) => placeholder.Visible = false;
        box.LostFocus += (s, e) => ShowPlaceholder();
    }

    /// <summary>Lines are joined with "\r\n" whatever the text box holds.</summary>
    public override string Text
    {
        get => Regex.Replace(box.Text, "(?<!\r)\n", "\r\n");
        set => box.Text = value ?? string.Empty;
    }

    public bool Multiline
    {
        get => box.Multiline;
        set
        {
            box.Multiline = value;
            box.AcceptsReturn = value;
            PerformLayout();
        }
    }

    public bool AutoScroll
    {
        get => autoScroll;
        set
        {
            autoScroll = value;
            box.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
        }
    }

    public string SuffixText
    {
        get => suffix.Text;
        set
        {
            suffix.Text = value;
            suffix.Visible = !string.IsNullOrEmpty(value);
            PerformLayout();
        }
    }

    public string PlaceholderText
    {
        get => placeholder.Text;
        set
        {
            placeholder.Text = value;
            ShowPlaceholder();
        }
    }

    public bool UseSystemPasswordChar
    {
        get => box.UseSystemPasswordChar;
        set => box.UseSystemPasswordChar = value;
    }

    public int MaxLength
    {
        get => box.MaxLength;
        set => box.MaxLength = value;
    }

    public bool ReadOnly
    {
        get => box.ReadOnly;
        set => box.ReadOnly = value;
    }

    public int SelectionStart
    {
        get => box.SelectionStart;
        set => box.SelectionStart = value;
    }

    /// <summary>
    /// Stored only; this stub draws the TextBox's square border instead of AntdUI's rounded
    /// corners.
    /// </summary>
    public int Radius { get; set; } = 6;

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        box.Focus();
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        int suffixWidth = suffix.Visible ? suffix.PreferredWidth + 4 : 0;
        int width = Math.Max(0, Width - suffixWidth);
        if (box.Multiline)
        {
            box.Bounds = new Rectangle(0, 0, width, Height);
        }
        else
        {
            box.Bounds = new Rectangle(0, Math.Max(0, (Height - box.Height) / 2), width, box.Height);
        }
        suffix.Location = new Point(width + 2, (Height - suffix.PreferredHeight) / 2);
        placeholder.Location = new Point(box.Left + 3, box.Top + 3);
    }

    private void ShowPlaceholder()
    {
        placeholder.Visible = box.Text.Length == 0 && !string.IsNullOrEmpty(placeholder.Text) && !box.Focused;
    }
}

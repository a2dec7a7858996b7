// Stand-in for the AntdUI control library: the plain controls (Panel, Label, Button, Checkbox, Radio,
// Avatar, Tag, Divider, Progress, In.FlowLayoutPanel) on their System.Windows.Forms counterparts.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AntdUI;

public class Panel : System.Windows.Forms.Panel
{
    public Color Back
    {
        get => BackColor;
        set => BackColor = value;
    }

    public Color BorderColor { get; set; } = Color.FromArgb(217, 217, 217);

    public float BorderWidth { get; set; }

    /// <summary>
    /// Radius is only stored in this stub, which draws a square border of BorderWidth; AntdUI's
    /// Panel rounds its corners by Radius.
    /// </summary>
    public int Radius { get; set; } = 6;

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (BorderWidth > 0)
        {
            using var pen = new Pen(BorderColor, BorderWidth);
            e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}

/// <summary>
/// Draws its text clipped to its box (Mono's Label draws nothing when a line of text overflows the box);
/// it wraps only when the box has room for a second line.
/// </summary>
public class Label : System.Windows.Forms.Label
{
    public bool TextMultiLine { get; set; } = true;

    protected override void OnPaint(PaintEventArgs e)
    {
        var flags = TextMultiLine && Height >= 2 * FontHeight ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | (AutoEllipsis ? TextFormatFlags.EndEllipsis : 0);
        TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, flags | Align.Flags(TextAlign));
    }
}

public class Button : System.Windows.Forms.Button
{
    private TTypeMini type;

    /// <summary>Primary paints the button in the primary colour.</summary>
    public TTypeMini Type
    {
        get => type;
        set
        {
            type = value;
            if (value == TTypeMini.Primary)
            {
                BackColor = Color.FromArgb(22, 119, 255);
            }
        }
    }

    public float BorderWidth { get; set; }

    public Color DefaultBorderColor { get; set; }

    /// <summary>Kept for the caller; the stand-in draws no icon from it.</summary>
    public string IconSvg { get; set; }

    /// <summary>
    /// Radius, BorderWidth and DefaultBorderColor are only stored here, so the button keeps the
    /// standard WinForms look rather than the rounded, self-painted button of AntdUI.
    /// </summary>
    public int Radius { get; set; } = 6;
}

public class Checkbox : CheckBox
{
    /// <summary>Raised when Checked changes, by the user or by code.</summary>
    public new event BoolEventHandler CheckedChanged;

    protected override void OnCheckedChanged(EventArgs e)
    {
        base.OnCheckedChanged(e);
        CheckedChanged?.Invoke(this, new BoolEventArgs(Checked));
    }

    /// <summary>The check box, then the text on one line clipped to the box (Mono's draws no text that overflows).</summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        var box = new Rectangle(0, (Height - 13) / 2, 13, 13);
        ControlPaint.DrawCheckBox(e.Graphics, box, Checked ? ButtonState.Checked : ButtonState.Normal);
        TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(17, 0, Width - 17, Height), ForeColor, TextFormatFlags.SingleLine | Align.Flags(TextAlign));
    }
}

internal static class Align
{
    /// <summary>The TextRenderer flags for a WinForms text alignment.</summary>
    public static TextFormatFlags Flags(ContentAlignment align)
    {
        int a = (int)align;
        return ((a & 0x444) != 0 ? TextFormatFlags.Right : (a & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left)
            | ((a & 0x700) != 0 ? TextFormatFlags.Bottom : (a & 0x070) != 0 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top);
    }
}

public class Radio : RadioButton
{
    protected override void OnCheckedChanged(EventArgs e)
    {
        if (Checked && Parent != null)
        {
            foreach (Control control in Parent.Controls)
            {
                if (control is Radio other && other != this)
                {
                    other.Checked = false;
                }
            }
        }
        base.OnCheckedChanged(e);
    }
}

public class Avatar : Control
{
    private Image image;

    public Avatar() { ResizeRedraw = true; }

    public Image Image
    {
        get => image;
        set
        {
            image = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Radius and BorderWidth are ignored by this stub's painting, where only Round clips, to an
    /// ellipse; AntdUI's Avatar rounds its corners by Radius.
    /// </summary>
    public int Radius { get; set; }

    public bool Round { get; set; }

    public float BorderWidth { get; set; }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var rect = ClientRectangle;
        if (Round)
        {
            using var path = new GraphicsPath();
            path.AddEllipse(rect);
            e.Graphics.SetClip(path);
        }
        if (image != null)
        {
            e.Graphics.DrawImage(image, rect);
        }
        else if (!string.IsNullOrEmpty(Text))
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, rect, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

/// <summary>A label with an image beside its text.</summary>
public class Tag : System.Windows.Forms.Label
{
}

public class Divider : Control
{
    public Divider() { ResizeRedraw = true; }

    public Color ColorSplit { get; set; } = Color.FromArgb(217, 217, 217);

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        int y = Height / 2;
        int x = 0;
        if (!string.IsNullOrEmpty(Text))
        {
            var size = TextRenderer.MeasureText(Text, Font);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, (Height - size.Height) / 2), ForeColor);
            x = size.Width + 4;
        }
        using var pen = new Pen(ColorSplit);
        e.Graphics.DrawLine(pen, x, y, Width, y);
    }
}

public class Progress : Control
{
    private float value;

    public Progress() { ResizeRedraw = true; }

    /// <summary>Share done, 0 to 1.</summary>
    public float Value
    {
        get => value;
        set
        {
            this.value = value;
            Invalidate();
        }
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var text = string.IsNullOrEmpty(Text) ? (value * 100).ToString("0.#") + "%" : Text;
        int textWidth = TextRenderer.MeasureText(text, Font).Width;
        int barWidth = Math.Max(0, Width - textWidth - 4);
        int barHeight = Math.Max(4, Height / 3);
        var bar = new Rectangle(0, (Height - barHeight) / 2, barWidth, barHeight);
        e.Graphics.FillRectangle(Brushes.Gainsboro, bar);
        bar.Width = (int)(barWidth * Math.Max(0f, Math.Min(1f, value)));
        using (var brush = new SolidBrush(Color.FromArgb(22, 119, 255)))
        {
            e.Graphics.FillRectangle(brush, bar);
        }
        TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(barWidth + 4, 0, textWidth, Height), ForeColor, TextFormatFlags.VerticalCenter);
    }
}

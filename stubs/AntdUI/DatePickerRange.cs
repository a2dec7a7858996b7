// Stand-in for the AntdUI control library: a date range picker. It shows the range it holds; a click
// opens a small window with a start and an end date.
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI;

public class DatePickerRange : Control
{
    public DatePickerRange()
    {
        ResizeRedraw = true;
        BackColor = SystemColors.Window;
        Cursor = Cursors.Hand;
    }

    /// <summary>Start and end date, or null. The getter returns the stored array itself, so callers may
    /// fill a new array after setting it. Setting it by code raises no event.</summary>
    public DateTime[] Value { get; set; }

    public int Radius { get; set; } = 6;

    /// <summary>Raised when the person confirms a range (Value holds it) or clears it (Value is null).</summary>
    public event DateTimesEventHandler ValueChanged;

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var range = Value;
        var text = range != null && range.Length > 1 ? range[0].ToString("yyyy-MM-dd") + "  ~  " + range[1].ToString("yyyy-MM-dd") : "开始日期  ~  结束日期";
        TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(6, 0, Width - 12, Height), range != null ? ForeColor : Color.Gray,
            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(217, 217, 217), ButtonBorderStyle.Solid);
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        var range = Value != null && Value.Length > 1 ? Value : new[] { DateTime.Today, DateTime.Today };
        using var dialog = new Form { Text = "选择日期", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 110), Font = Font };
        var start = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = range[0].Date, Location = new Point(12, 12), Width = 130 };
        var end = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = range[1].Date, Location = new Point(158, 12), Width = 130 };
        var ok = new System.Windows.Forms.Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(132, 70), Width = 75 };
        var clear = new System.Windows.Forms.Button { Text = "清除", DialogResult = DialogResult.Abort, Location = new Point(213, 70), Width = 75 };
        dialog.Controls.AddRange(new Control[] { start, end, ok, clear });
        dialog.AcceptButton = ok;
        var result = dialog.ShowDialog(FindForm());
        if (result == DialogResult.OK)
        {
            Value = start.Value.Date <= end.Value.Date ? new[] { start.Value.Date, end.Value.Date } : new[] { end.Value.Date, start.Value.Date };
        }
        else if (result == DialogResult.Abort)
        {
            Value = null;
        }
        else
        {
            return;
        }
        Invalidate();
        ValueChanged?.Invoke(this, new DateTimesEventArgs(Value));
    }
}

// Stand-in for the AntdUI control library: Select (a drop-down list), SelectMultiple (a list of ticks)
// and Dropdown (a button with a menu), on WinForms ComboBox, Button and ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI;

/// <summary>A list of SelectItem; its value is the selected item's Tag.</summary>
public class Select : ComboBox
{
    public Select()
    {
        DropDownStyle = ComboBoxStyle.DropDownList;
    }

    public int Radius { get; set; } = 6;

    /// <summary>Kept for the caller; the list only ever lets the person pick, never type.</summary>
    public bool List { get; set; }

    /// <summary>The Tag of the selected item, null when none. Setting it selects the item with that Tag
    /// (null clears the selection); a value no item holds leaves the selection as it is.</summary>
    public new object SelectedValue
    {
        get => SelectedItem is SelectItem item ? item.Tag : SelectedItem;
        set
        {
            if (value == null)
            {
                SelectedIndex = -1;
                return;
            }
            for (int i = 0; i < Items.Count; i++)
            {
                if (Equals(Items[i] is SelectItem item ? item.Tag : Items[i], value))
                {
                    SelectedIndex = i;
                    return;
                }
            }
        }
    }

    /// <summary>Raised when the selection changes, by the person or by code; Value is the new Tag.</summary>
    public new event ObjectNEventHandler SelectedValueChanged;

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        SelectedValueChanged?.Invoke(this, new ObjectNEventArgs(SelectedValue));
    }
}

/// <summary>Shows the ticked items' texts; a click opens the list, where choosing an item ticks or unticks it.</summary>
public class SelectMultiple : Control
{
    private readonly HashSet<object> selected = new HashSet<object>();

    public SelectMultiple()
    {
        ResizeRedraw = true;
        BackColor = SystemColors.Window;
    }

    public List<object> Items { get; } = new List<object>();

    public int Radius { get; set; } = 6;

    /// <summary>The Tags of the ticked items in list order; setting ticks the items whose Tag is in the array.</summary>
    public object[] SelectedValue
    {
        get => Items.Where(selected.Contains).Select(TagOf).ToArray();
        set
        {
            selected.Clear();
            foreach (var item in Items.Where(i => value != null && value.Any(v => Equals(v, TagOf(i)))))
            {
                selected.Add(item);
            }
            Invalidate();
        }
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        var menu = new ContextMenuStrip();
        foreach (var item in Items)
        {
            var entry = new ToolStripMenuItem(item.ToString()) { Checked = selected.Contains(item), CheckOnClick = true };
            entry.CheckedChanged += (s, a) =>
            {
                if (entry.Checked) selected.Add(item); else selected.Remove(item);
                Invalidate();
            };
            menu.Items.Add(entry);
        }
        menu.Closed += (s, a) => BeginInvoke(new Action(menu.Dispose));
        menu.Show(this, new Point(0, Height));
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var text = string.Join("、", Items.Where(selected.Contains).Select(i => i.ToString()));
        TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(4, 0, Width - 8, Height), ForeColor,
            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(217, 217, 217), ButtonBorderStyle.Solid);
    }

    private static object TagOf(object item) => item is SelectItem selectItem ? selectItem.Tag : item;
}

/// <summary>A button whose click opens a menu of its items; choosing one raises SelectedValueChanged
/// with that SelectItem as the value.</summary>
public class Dropdown : System.Windows.Forms.Button
{
    public List<object> Items { get; } = new List<object>();

    public TAlignFrom Placement { get; set; } = TAlignFrom.BL;

    public bool DropDownArrow { get; set; }

    public Image Icon
    {
        get => Image;
        set => Image = value;
    }

    public Color OriginalBackColor { get; set; }

    public int Radius { get; set; } = 6;

    public event ObjectNEventHandler SelectedValueChanged;

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        var menu = new ContextMenuStrip();
        foreach (var item in Items)
        {
            menu.Items.Add(item.ToString(), null, (s, a) => SelectedValueChanged?.Invoke(this, new ObjectNEventArgs(item)));
        }
        menu.Closed += (s, a) => BeginInvoke(new Action(menu.Dispose));
        if (Placement == TAlignFrom.TR || Placement == TAlignFrom.BR)
        {
            menu.Show(this, new Point(Width, Height), ToolStripDropDownDirection.BelowLeft);
        }
        else
        {
            menu.Show(this, new Point(0, Height));
        }
    }
}

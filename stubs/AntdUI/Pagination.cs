// Stand-in for the AntdUI control library: a pager with previous/next buttons, the page number and,
// when ShowSizeChanger is set, a choice of page size.
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI;

/// <summary>
/// Shows only previous and next buttons with a "current / total" label and an optional page size
/// list, whereas AntdUI's Pagination draws a button for each page number.
/// </summary>
public class Pagination : Control
{
    private static readonly int[] Sizes = { 10, 20, 30, 50, 100 };
    private readonly System.Windows.Forms.Button previous = new System.Windows.Forms.Button { Text = "<", Width = 32 };
    private readonly System.Windows.Forms.Button next = new System.Windows.Forms.Button { Text = ">", Width = 32 };
    private readonly System.Windows.Forms.Label page = new System.Windows.Forms.Label { TextAlign = ContentAlignment.MiddleCenter };
    private readonly ComboBox sizes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90, Visible = false };
    private int current = 1;
    private int pageSize = 10;
    private int total;

    public Pagination()
    {
        Controls.AddRange(new Control[] { previous, page, next, sizes });
        previous.Click += (s, e) => Current = current - 1;
        next.Click += (s, e) => Current = current + 1;
        sizes.SelectedIndexChanged += (s, e) =>
        {
            if (sizes.SelectedItem is int size)
            {
                PageSize = size;
            }
        };
        ShowState();
    }

    /// <summary>The page shown, kept between 1 and the last page; a change raises ValueChanged.</summary>
    public int Current
    {
        get => current;
        set => Change(value, pageSize);
    }

    /// <summary>Rows a page; a change raises ValueChanged.</summary>
    public int PageSize
    {
        get => pageSize;
        set => Change(current, value);
    }

    public int Total
    {
        get => total;
        set
        {
            total = Math.Max(0, value);
            Change(current, pageSize);
            ShowState();
        }
    }

    private int PageTotal => Math.Max(1, (total + pageSize - 1) / pageSize);

    public int MaxPageTotal { get; set; } = 9;

    private bool showSizeChanger;

    public bool ShowSizeChanger
    {
        get => showSizeChanger;
        set => sizes.Visible = showSizeChanger = value;
    }

    /// <summary>
    /// Stored only; nothing here is drawn with rounded corners as AntdUI does.
    /// </summary>
    public int Radius { get; set; } = 6;

    public event PageValueEventHandler ValueChanged;

    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        int x = 0;
        foreach (Control control in new Control[] { previous, page, next, sizes })
        {
            var size = control == page ? page.PreferredSize : control.Size;
            control.Bounds = new Rectangle(x, Math.Max(0, (Height - size.Height) / 2), size.Width, size.Height);
            x += size.Width + 6;
        }
    }

    private void Change(int newCurrent, int newPageSize)
    {
        newPageSize = Math.Max(1, newPageSize);
        int pages = Math.Max(1, (total + newPageSize - 1) / newPageSize);
        newCurrent = Math.Max(1, Math.Min(pages, newCurrent));
        if (newCurrent == current && newPageSize == pageSize)
        {
            return;
        }
        current = newCurrent;
        pageSize = newPageSize;
        ShowState();
        ValueChanged?.Invoke(this, new PagePageEventArgs(current, pageSize));
    }

    private void ShowState()
    {
        page.Text = current + " / " + PageTotal;
        PerformLayout();
        previous.Enabled = current > 1;
        next.Enabled = current < PageTotal;
        if (!(sizes.SelectedItem is int chosen && chosen == pageSize))
        {
            sizes.Items.Clear();
            foreach (var size in Sizes.Union(new[] { pageSize }).OrderBy(s => s))
            {
                sizes.Items.Add(size);
            }
            sizes.SelectedItem = pageSize;
        }
    }
}

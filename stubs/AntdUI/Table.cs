// Stand-in for the AntdUI control library: its table, a read-only WinForms DataGridView that shows the
// rows of a list, reading each visible column's key from the row objects by reflection.
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AntdUI;

public class Column
{
    public Column(string key, string title)
    {
        Key = key;
        Title = title;
    }

    /// <summary>Name of the row's property (or field) the column shows.</summary>
    public string Key { get; set; }

    public string Title { get; set; }

    /// <summary>Pixels, as "50px" or "50"; unset columns share the room left.</summary>
    public string Width { get; set; }

    /// <summary>Kept for the caller; the stand-in does not cap widths.</summary>
    public string MaxWidth { get; set; }

    public bool Visible { get; set; } = true;
}

public class ColumnCollection : Collection<Column>
{
    internal Action Changed;

    protected override void InsertItem(int index, Column item)
    {
        base.InsertItem(index, item);
        Changed?.Invoke();
    }

    protected override void SetItem(int index, Column item)
    {
        base.SetItem(index, item);
        Changed?.Invoke();
    }

    protected override void RemoveItem(int index)
    {
        base.RemoveItem(index);
        Changed?.Invoke();
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        Changed?.Invoke();
    }
}

public class Table : Control
{
    public delegate void ClickEventHandler(object sender, TableClickEventArgs e);

    public delegate void CheckEventHandler(object sender, TableCheckEventArgs e);

    private readonly DataGridView grid = new DataGridView
    {
        Dock = DockStyle.Fill,
        VirtualMode = true,
        ReadOnly = true,
        AllowUserToAddRows = false,
        AllowUserToDeleteRows = false,
        AllowUserToResizeRows = false,
        RowHeadersVisible = false,
        MultiSelect = true,
        SelectionMode = DataGridViewSelectionMode.CellSelect,
        BorderStyle = BorderStyle.None,
        BackgroundColor = Color.White,
        CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal,
        ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable,
    };
    private ColumnCollection columns;
    private List<Column> shown = new List<Column>();
    private List<object> records = new List<object>();
    private object dataSource;
    private bool bordered;
    private bool clipboardCopy;
    private Font columnFont;

    public Table()
    {
        Controls.Add(grid);
        grid.CellValueNeeded += (s, e) =>
        {
            var value = CellValue(e.RowIndex, e.ColumnIndex);
            e.Value = value is CellText cell ? cell.Text : value?.ToString();
        };
        grid.CellFormatting += (s, e) =>
        {
            if (CellValue(e.RowIndex, e.ColumnIndex) is CellText cell && !cell.Fore.IsEmpty)
            {
                e.CellStyle.ForeColor = cell.Fore;
                e.CellStyle.SelectionForeColor = cell.Fore;
            }
        };
        grid.CellClick += (s, e) =>
        {
            if (e.RowIndex >= 0 && e.RowIndex < records.Count && e.ColumnIndex >= 0)
            {
                CellClick?.Invoke(this, new TableClickEventArgs(records[e.RowIndex], e.ColumnIndex));
            }
        };
        Columns = new ColumnCollection();
    }

    /// <summary>Raised when a body cell is clicked: Record is the row object from the list, ColumnIndex
    /// counts the visible columns only.</summary>
    public event ClickEventHandler CellClick;

    /// <summary>Never raised: the stand-in has no check-box column.</summary>
    public event CheckEventHandler CheckedChanged { add { } remove { } }

    public ColumnCollection Columns
    {
        get => columns;
        set
        {
            if (columns != null)
            {
                columns.Changed = null;
            }
            columns = value ?? new ColumnCollection();
            columns.Changed = Rebind;
            Rebind();
        }
    }

    /// <summary>A list of row objects (or null). Every set shows the list again, also when it is the
    /// same list whose rows changed.</summary>
    public object DataSource
    {
        get => dataSource;
        set
        {
            dataSource = value;
            Rebind();
        }
    }

    public bool EmptyHeader { get; set; }

    /// <summary>
    /// Stored but never read in this stub, so cells keep the grid's own padding; in AntdUI, Gap
    /// sets the spacing around cell content.
    /// </summary>
    public int Gap { get; set; } = 12;

    /// <summary>
    /// Stored but never read in this stub, which has no check-box column; in AntdUI, CheckSize sets
    /// the size of the table's check boxes.
    /// </summary>
    public int CheckSize { get; set; } = 16;

    public bool ClipboardCopy
    {
        get => clipboardCopy;
        set
        {
            clipboardCopy = value;
            grid.ClipboardCopyMode = value ? DataGridViewClipboardCopyMode.EnableWithoutHeaderText : DataGridViewClipboardCopyMode.Disable;
        }
    }

    public bool Bordered
    {
        get => bordered;
        set
        {
            bordered = value;
            grid.CellBorderStyle = value ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal;
        }
    }

    public Font ColumnFont
    {
        get => columnFont;
        set
        {
            columnFont = value;
            grid.ColumnHeadersDefaultCellStyle.Font = value;
        }
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
        base.OnBackColorChanged(e);
        grid.BackgroundColor = BackColor;
        grid.DefaultCellStyle.BackColor = BackColor;
    }

    private void Rebind()
    {
        if (IsHandleCreated && InvokeRequired)
        {
            BeginInvoke(new Action(Rebind));
            return;
        }
        var visible = columns.Where(c => c.Visible).ToList();
        if (!visible.SequenceEqual(shown))
        {
            grid.RowCount = 0;
            grid.Columns.Clear();
            foreach (var column in visible)
            {
                var gridColumn = new DataGridViewTextBoxColumn { Name = column.Key, HeaderText = column.Title, SortMode = DataGridViewColumnSortMode.NotSortable };
                if (int.TryParse(column.Width?.Replace("px", "").Trim(), out int width))
                {
                    gridColumn.Width = width;
                }
                else
                {
                    gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                grid.Columns.Add(gridColumn);
            }
            shown = visible;
        }
        records = (dataSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
        if (grid.ColumnCount == 0)
        {
            return;
        }
        int first = grid.FirstDisplayedScrollingRowIndex;
        grid.RowCount = records.Count;
        if (first > 0 && first < records.Count)
        {
            grid.FirstDisplayedScrollingRowIndex = first;
        }
        grid.Invalidate();
    }

    private object CellValue(int row, int column)
    {
        if (row < 0 || row >= records.Count || column < 0 || column >= shown.Count || records[row] == null)
        {
            return null;
        }
        var record = records[row];
        var key = shown[column].Key;
        // The exact name first, then the same name in any case.
        var members = record.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0).ToList();
        var member = members.FirstOrDefault(m => m.Name == key)
            ?? members.FirstOrDefault(m => string.Equals(m.Name, key, StringComparison.OrdinalIgnoreCase));
        return member is PropertyInfo property ? property.GetValue(record) : (member as FieldInfo)?.GetValue(record);
    }
}

// Stand-in for the AntdUI control library: enums, settings, event arguments and item types the Host uses.
using System.Drawing;
using System.Drawing.Text;

namespace AntdUI;

public enum TType { None, Info, Success, Warn, Error }

public enum TTypeMini { Default, Primary }

/// <summary>Where a drop-down list opens, seen from its button: T/B top or bottom, L/R the edge it lines up with.</summary>
public enum TAlignFrom { TL, TR, BL, BR }

public static class Config
{
    public static TextRenderingHint? TextRenderingHint { get; set; }
}

public class VEventArgs<T> : EventArgs
{
    public VEventArgs(T value) { Value = value; }

    public T Value { get; }
}

public class BoolEventArgs : VEventArgs<bool>
{
    public BoolEventArgs(bool value) : base(value) { }
}

public class ObjectNEventArgs : VEventArgs<object>
{
    public ObjectNEventArgs(object value) : base(value) { }
}

public class IntEventArgs : VEventArgs<int>
{
    public IntEventArgs(int value) : base(value) { }
}

public class DateTimesEventArgs : VEventArgs<DateTime[]>
{
    public DateTimesEventArgs(DateTime[] value) : base(value) { }
}

public class PagePageEventArgs : EventArgs
{
    public PagePageEventArgs(int current, int pageSize)
    {
        Current = current;
        PageSize = pageSize;
    }

    public int Current { get; }

    public int PageSize { get; }
}

public class TableClickEventArgs : EventArgs
{
    public TableClickEventArgs(object record, int columnIndex)
    {
        Record = record;
        ColumnIndex = columnIndex;
    }

    /// <summary>The row object itself, as held in the bound list.</summary>
    public object Record { get; }

    /// <summary>Index among the visible columns.</summary>
    public int ColumnIndex { get; }
}

public class TableCheckEventArgs : EventArgs
{
}

public delegate void BoolEventHandler(object sender, BoolEventArgs e);

public delegate void ObjectNEventHandler(object sender, ObjectNEventArgs e);

public delegate void IntEventHandler(object sender, IntEventArgs e);

public delegate void DateTimesEventHandler(object sender, DateTimesEventArgs e);

public delegate void PageValueEventHandler(object sender, PagePageEventArgs e);

/// <summary>An entry of a Select, SelectMultiple or Dropdown: Text is shown, Tag is the value.</summary>
public class SelectItem
{
    public SelectItem(string text, object tag)
    {
        Text = text;
        Tag = tag;
    }

    /// <summary>The first number is kept by no caller; the item is the same as SelectItem(text, tag).</summary>
    public SelectItem(int online, string text, object tag) : this(text, tag)
    {
    }

    public string Text { get; set; }

    public object Tag { get; set; }

    public override string ToString() => Text;
}

/// <summary>A table cell shown as Text in the colour Fore.</summary>
public class CellText
{
    public CellText(string text) { Text = text; }

    public string Text { get; set; }

    /// <summary>Empty keeps the table's own colour.</summary>
    public Color Fore { get; set; }

    public override string ToString() => Text;
}

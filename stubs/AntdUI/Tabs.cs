// Stand-in for the AntdUI control library: tabs on a WinForms TabControl; the pages are its children.
using System.Windows.Forms;

namespace AntdUI;

public class Tabs : TabControl
{
    public TabPageCollection Pages => TabPages;

    public StyleLine Style { get; set; }

    /// <summary>Raised when another page is selected, by the person or by code; Value is its index.</summary>
    public new event IntEventHandler SelectedIndexChanged;

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        SelectedIndexChanged?.Invoke(this, new IntEventArgs(SelectedIndex));
    }

    /// <summary>Tabs drawn as a line of captions; the stand-in keeps the TabControl look.</summary>
    public class StyleLine
    {
    }
}

/// <summary>A page of Tabs; Text is its caption.</summary>
public class TabPage : System.Windows.Forms.TabPage
{
}

// Stand-in for the AntdUI control library: its flow layout panel, as the WinForms one.
namespace AntdUI.In;

public class FlowLayoutPanel : System.Windows.Forms.FlowLayoutPanel
{
}

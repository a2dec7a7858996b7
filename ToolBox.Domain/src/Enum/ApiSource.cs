namespace ToolBox.Domain.Enum;

/// <summary>
/// Sites whose goods come from the goods service (item_taskchild.SysId): 1688 and Taobao.
/// </summary>
public enum ApiSource
{
    Vip = 1,

    Tao = 2
}

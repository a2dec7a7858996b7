namespace ToolBox.Domain.Models.Dto.UpgradeApp;

/// <summary>
/// 升级信息：current and latest version and product code from updateConfig.xml, and whether the
/// update service offers a newer version.
/// </summary>
public class UpgradeDto
{
    public string curVer { get; set; }

    public string lastVer { get; set; }

    public string proCode { get; set; }

    public bool needUpgrade { get; set; }

    public bool mustUpdate { get; set; }
}

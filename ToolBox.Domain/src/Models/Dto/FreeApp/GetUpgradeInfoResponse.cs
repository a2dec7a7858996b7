namespace ToolBox.Domain.Models.Dto.FreeApp;

/// <summary>
/// 升级服务返回；StartupPath is Base64 of UTF-8.
/// </summary>
public class GetUpgradeInfoResponse
{
    public bool NeedUpdate { get; set; }

    public bool MustUpdate { get; set; }

    public bool IsError { get; set; }

    public string ErrorMessage { get; set; }

    public string StartupPath { get; set; }
}

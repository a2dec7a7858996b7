using ToolBox.Domain.Models.Dto.UpgradeApp;

namespace ToolBox.Domain.Services.Initialization;

/// <summary>
/// 程序升级
/// </summary>
public interface IUpgradeAppService : IDomainService
{
    void Upgrade(string startupPath);

    Task<UpgradeDto> NeedUpgrade(string startupPath);

    Task<UpgradeDto> GetToolBoxCode();
}

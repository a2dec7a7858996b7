namespace ToolBox.Domain.Services.Initialization;

/// <summary>
/// 数据库升级
/// </summary>
public interface IUpgradeDbService : IDomainService
{
    void RepaireDbSchema();

    bool UpgradeDb(string curVersion, string lastVersion);
}

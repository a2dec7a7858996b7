/*
 * Upgrades the database schema from the current version to the latest one reported by the app
 * upgrade service, behind a progress window, and also exposes a direct schema repair.
 */
using Microsoft.Extensions.Logging;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Infrastructure.Services;

namespace ToolBox.Host.View.Update;

public class UpgradeDbController(
    ILogger<UpgradeDbController> logger,
	IUpgradeDbService upgradeDbService,
	IUpgradeAppService upgradeAppService)
{
    private readonly ILogger<UpgradeDbController> _logger = logger;
    private readonly IUpgradeDbService _upgradeDbService = upgradeDbService;
	private readonly IUpgradeAppService _upgradeAppService = upgradeAppService;

	public void RepaireDbSchema()
	{
		_upgradeDbService.RepaireDbSchema();
	}

	public void UpgradeDb()
	{
        ExcuteUseProgessBar.Excute("升级数据库", false, UpradeDb);
	}

    private object UpradeDb(params object[] parms)
    {
        // Blocks on the async version lookup, then passes both versions to the schema upgrade.
        var upgradeApp = _upgradeAppService.GetToolBoxCode().Result;
        _upgradeDbService.UpgradeDb(upgradeApp.curVer, upgradeApp.lastVer);
        return null;
    }
}

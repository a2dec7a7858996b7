/*
 * Decides at start-up whether the app upgrades itself. A version check runs behind a progress
 * window, and a per-day cache flag limits the prompt to once a day. A mandatory upgrade starts at
 * once, while an optional one waits for the user's choice in UpgradeAppForm. The method returns
 * true whenever an upgrade was started, so the caller stops.
 */
using System.Diagnostics;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Infrastructure.Services;

namespace ToolBox.Host.View.Update;

public class UpgradeAppController(
	IMemoryCache memoryCache,
    ILogger<DownloadService> logger,
	IUpgradeAppService upgradeAppService,
	IServiceProvider serviceProvider)
{
	private readonly IMemoryCache _cache = memoryCache;
	private readonly ILogger<DownloadService> _logger = logger;
	private readonly IUpgradeAppService _upgradeAppService = upgradeAppService;
	private readonly IServiceProvider _serviceProvider = serviceProvider;

    /// <summary>
    /// Both flags default to false, which is also what a failed check returns.
    /// </summary>
    private class UpgradeInfo
    {
        /// <summary>
        /// 是否必须立即升级
        /// </summary>
        public bool MustUpgradeNow;

        /// <summary>
        /// 是否需要升级
        /// </summary>
        public bool NeedUpgrade;
    }

    public bool CheckAppNeedUpgrade()
	{
        UpgradeInfo upgradeInfo;
        try
        {
            // A null result, or one that is not an UpgradeInfo, is treated as no upgrade.
            upgradeInfo = ExcuteUseProgessBar.Excute("检测是否有升级版本", false, NeedUpgrade) as UpgradeInfo;
            var mustUpgradeNow = false;
            var needUpgrade = false;
            if (upgradeInfo != null)
            {
                mustUpgradeNow = upgradeInfo.MustUpgradeNow;
                needUpgrade = upgradeInfo.NeedUpgrade;
            }

            if (needUpgrade)
            {
                // The prompt is skipped when today's flag is already in the cache.
                if (NeedShowUpdate())
                {
                    if (mustUpgradeNow)
                    {
                        // The key holds today's date as yyyy-MM-dd. It is stored before the
                        // upgrade or prompt, so even a declined prompt is not repeated within the
                        // entry's one-day lifetime.
                        var key = string.Format("ToolBox:Update:Version:{0}", DateTime.Now.ToString("yyyy-MM-dd"));
                        _cache.Set(key, 1, TimeSpan.FromDays(1));
                        MessageBox.Show("检测到【助发工具箱】重要升级版本，需要立即进行升级");
                        var appFile = Application.ExecutablePath;
                        _upgradeAppService.Upgrade(appFile);
                        return true;
                    }
                    else
                    {
                        var key = string.Format("ToolBox:Update:Version:{0}", DateTime.Now.ToString("yyyy-MM-dd"));
                        _cache.Set(key, 1, TimeSpan.FromDays(1));
                        var upgradeAppForm = _serviceProvider.GetRequiredService<UpgradeAppForm>();
                        if (upgradeAppForm.ShowUseDialog())
                        {
                            var appFile = Application.ExecutablePath;
                            _upgradeAppService.Upgrade(appFile);
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return false;

            }
            else
            {
                return false;
            }
        }
        catch (Exception ex)
        {
            // Any failure is logged and start-up continues without upgrading.
            _logger.LogError(ex, "检测【助发工具箱】是否有升级版本时出现错误");
            return false;
        }
    }

	private UpgradeInfo NeedUpgrade(params object[] parms)
	{
		var upgradeInfo = new UpgradeInfo();
        try
        {
			var appFile = Application.ExecutablePath;
			// Blocks on the async check; if it throws, the error is logged and both flags stay
			// false.
			var result = _upgradeAppService.NeedUpgrade(appFile).Result;
            upgradeInfo.NeedUpgrade = result.needUpgrade;
            upgradeInfo.MustUpgradeNow = result.mustUpdate;
        }
        catch (Exception ex) 
		{
            _logger.LogError(ex, "升级版本检测失败");
        }
		return upgradeInfo;
	}

	private bool NeedShowUpdate()
	{
		try
		{
			var key = string.Format("ToolBox:Update:Version:{0}", DateTime.Now.ToString("yyyy-MM-dd"));
			// Get<int> yields 0 for a missing key, so no entry means the prompt is shown. A cache
			// error returns false and suppresses the prompt.
			if (_cache.Get<int>(key) > 0)
			{
				return false;
			}

			return true;
		}
		catch (Exception ex)
		{
			_logger.LogError(ex, "获取是否需显示更新版本弹窗出错:" + ex.Message);
			return false;
		}
	}
}

/*
 * Decides whether the application needs an upgrade, and launches the external upgrade program.
 * NeedUpgrade first reads the product code and current version from a local XML config through
 * GetToolBoxCode. NeedUpdate then sends them to the upgrade server, together with the startup path
 * in Base64, and maps the reply to a need flag and a must flag. Upgrade is a separate step: it
 * starts the upgrade executable named in AppConfig, passes it the running program's path, and does
 * not wait for it.
 */
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ToolBox.Common;
using ToolBox.Domain.Models.Dto.FreeApp;
using ToolBox.Domain.Models.Dto.UpgradeApp;
using ToolBox.Domain.Services;
using ToolBox.Domain.Services.Initialization;

namespace ToolBox.Infrastructure.Services.Initialization
{
    public class UpgradeAppService : IUpgradeAppService
    {
        private readonly ILogger<DownloadService> _logger;
        private readonly IMemoryCache _cache;
        private readonly ISoltefenAPIService _soltefenAPIService;

        public UpgradeAppService(ISoltefenAPIService soltefenAPIService, IMemoryCache memoryCache, ILogger<DownloadService> logger)
        {
            _soltefenAPIService=soltefenAPIService;
            _cache=memoryCache;
            _logger = logger;
        }

        private class UpgradeInfo
        {

            public bool NeedUpgrade;
            public bool MustUpgradeNow;
        }

        /// <summary> 
        /// 执行升级 
        /// </summary> 
        /// <param name="startupPath">应用程序路径</param> 
        public void Upgrade(string startupPath)
        {
            // The upgrade executable must exist before anything starts; if it does not, the caller
            // gets a plain Exception with no process launched.
            string upgradeAppFile = AppConfig.UpgradeAppFile;
            if (!System.IO.File.Exists(upgradeAppFile))
            {
                throw new Exception("未找到升级程序");
            }

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(startupPath);
            string fileName = fileInfo.Name.ToLower();
            // Spaces in the full path become commas, so the path travels as one argument; for
            // example, C:\Program Files\App\app.exe is passed as /c C:\Program,Files\App\app.exe.
            string dir = fileInfo.FullName.Replace(" ", ",");
            System.Diagnostics.Process upgradeProcess = new System.Diagnostics.Process();
            upgradeProcess.StartInfo.FileName = upgradeAppFile;
            upgradeProcess.StartInfo.Arguments = "/c " + dir;

            upgradeProcess.StartInfo.UseShellExecute = true;
            // Start returns once the process is launched; this method neither waits for the
            // upgrade program nor stops the current one.
            upgradeProcess.Start();
        }

        /// <summary>
        /// 检测是否需要更新
        /// </summary>
        /// <param name="startupPath">当前运行的可执行程序的全路径</param>
        /// <returns>是否需要更新及是否强制更新</returns>
        public async Task<UpgradeDto> NeedUpgrade(string startupPath)
        {
            var upgradeDto = await GetToolBoxCode();
            string backStartupPath = "";
            bool mustUpdate = false;

            // Only the need and must flags reach the result; the startup path decoded from the
            // server reply is dropped here.
            return new UpgradeDto { needUpgrade = NeedUpdate(upgradeDto.proCode, upgradeDto.curVer, startupPath, out mustUpdate, out backStartupPath), mustUpdate = mustUpdate };
        }

        private bool NeedUpdate(string toolCode, string curVersion, string startupPath, out bool mustUpdate, out string backStartupPath)
        {
            var httpPostDomain = AppConfig.upgradeDomain;
            mustUpdate = false;
            backStartupPath = "";
            GetUpgradeInfoRequest getUpgradeInfoRequest = new GetUpgradeInfoRequest(httpPostDomain);
            getUpgradeInfoRequest.CurVersion = curVersion;
            getUpgradeInfoRequest.ProductCode = toolCode;
            string mac = string.Empty;
            mac = "";
            getUpgradeInfoRequest.Mac = mac.Replace('-', ':');
            // The startup path is sent as Base64 of its UTF-8 bytes, and is left unset when it is
            // null or empty.
            if (!string.IsNullOrEmpty(startupPath))
            {
                getUpgradeInfoRequest.StartupPath = Convert.ToBase64String(Encoding.UTF8.GetBytes(startupPath));
            }
            getUpgradeInfoRequest.NeedReturnFiles = "false";
            getUpgradeInfoRequest.Format = "json";
            var upgradeInfo = getUpgradeInfoRequest.GetResponse<GetUpgradeInfoResponse>();
            // A missing response counts as no upgrade, with mustUpdate left false.
            if (upgradeInfo == null)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(upgradeInfo.StartupPath))
            {
                // A returned path that is not valid Base64 is swallowed, so backStartupPath stays
                // empty.
                try
                {
                    backStartupPath = Encoding.UTF8.GetString(Convert.FromBase64String(upgradeInfo.StartupPath));
                }
                catch
                {
                }
            }
            // An error that has a message returns false, and it is logged unless the message
            // contains 最新版本. An error flag with an empty message falls into the else branch, so
            // the reply's NeedUpdate and MustUpdate are used as they are.
            if (upgradeInfo.IsError && !string.IsNullOrEmpty(upgradeInfo.ErrorMessage))
            {
                if (upgradeInfo.ErrorMessage.IndexOf("最新版本") < 0)
                {
                    _logger.LogInformation("获取升级信息失败，" + upgradeInfo.ErrorMessage);
                }
            }
            else
            {
                mustUpdate = upgradeInfo.MustUpdate;
                return upgradeInfo.NeedUpdate;
            }
            return false;
        }

        /// <summary>
        /// 获取升级码，当前版本，最新版本
        /// </summary>
        public async Task<UpgradeDto> GetToolBoxCode()
        {
            var upgradeInfo = new UpgradeDto
            {
            };
            //读取工具箱的code,和当前版本
            var configUtil = GetConfigUtil();
            upgradeInfo.curVer = configUtil.GetXmlConfig("curVer");
            upgradeInfo.lastVer = configUtil.GetXmlConfig("lastVer");
            upgradeInfo.proCode = configUtil.GetXmlConfig("proCode");

            return upgradeInfo;
        }

        private XmlConfigUtil GetConfigUtil()
        {
            // The file name is joined with a backslash, so the path assumes Windows-style
            // separators.
            return new XmlConfigUtil(AppConfig.UpgradePath + "\\updateConfig.xml");
        }
    }
}

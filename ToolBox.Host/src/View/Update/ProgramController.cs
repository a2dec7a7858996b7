/*
 * Drives application start-up: it handles duplicate instances, raises the HTTP connection limit,
 * checks for an app upgrade, upgrades and initializes the database, resolves the scheduler starter
 * and runs the main form. Any exception in these steps is logged and sorted by its text into a
 * user message, a schema repair or a repair-program launch. Whatever happens, including the early
 * returns, the finally block exits the application and kills the current process.
 */
using System.Diagnostics;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Windows.Forms;
using ToolBox.Common;
using ToolBox.Domain.Services.Initialization;
using ToolBox.Infrastructure.Data.DbContexts;
using ToolBox.Infrastructure.Quartz;
using ToolBox.Infrastructure.Services;

namespace ToolBox.Host.View.Update;

public class ProgramController (
	IMemoryCache memoryCache,
    ILogger<DownloadService> logger,
	IUpgradeAppService upgradeAppService,
	IServiceProvider serviceProvider,
	UpgradeAppController upgradeAppController,
	DatabaseInitializer databaseInitializer,
	UpgradeDbController upgradeDbController)
{
	private readonly IMemoryCache _cache = memoryCache;
	private readonly ILogger<DownloadService> _logger = logger;
	private readonly IUpgradeAppService _upgradeAppService = upgradeAppService;
	private readonly IServiceProvider _serviceProvider = serviceProvider;
	private readonly UpgradeAppController _upgradeAppController = upgradeAppController;
	private readonly DatabaseInitializer _databaseInitializer = databaseInitializer;
	private readonly UpgradeDbController _upgradeDbController = upgradeDbController;

    /// <summary>
    /// Finds the processes that share this process's name and kills the one whose Id matches the
    /// current one, so the process ends itself. Kill failures are ignored.
    /// </summary>
    private void KillSelf()
    {
        var processes = System.Diagnostics.Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
        for (var i = 0; i < processes.Length; i++)
        {
            if (processes[i].Id == System.Diagnostics.Process.GetCurrentProcess().Id)
            {
                try
                {
                    processes[i].Kill();
                }
                catch (Exception ex)
                {
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when another instance is running and the user cancels, which tells Start
    /// to stop. More than one match means a copy exists besides this one. Without restart the user
    /// is asked, with Cancel as the default button; OK kills the other copies and falls through to
    /// false. With restart the other copies are killed without asking.
    /// </summary>
    private bool JudgeAppIsRun(bool restart)
    {
        var processes = System.Diagnostics.Process.GetProcesses()
            .Where(p => GetProcessName(p) == Process.GetCurrentProcess().ProcessName).ToArray();
        if (processes.Length > 1)
        {
            if (!restart)
            {
                if (MessageBox.Show("【助发工具箱】正在运行中，单击“确定”可以重新启动。您确定需要重新启动【助发工具箱】吗？", "助发工具箱提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    for (var i = 0; i < processes.Length; i++)
                    {
                        if (processes[i].Id != Process.GetCurrentProcess().Id)
                        {
                            try
                            {
                                processes[i].Kill();
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.Application.Exit();
                    return true;
                }
            }
            else
            {
                for (var i = 0; i < processes.Length; i++)
                {
                    if (processes[i].Id != Process.GetCurrentProcess().Id)
                    {
                        try
                        {
                            processes[i].Kill();
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                return false;
            }
        }

        return false; //程序没有运行，可继续
    }

    /// <summary>
    /// Mono 下其他托管程序的进程名是 mono 本身（本进程的则是 exe 名），此时取命令行中 .exe 文件的名称
    /// </summary>
    private static string GetProcessName(Process process)
    {
        try
        {
            string cmdline = "/proc/" + process.Id + "/cmdline";
            if (process.ProcessName.StartsWith("mono") && System.IO.File.Exists(cmdline))
            {
                // For example, a cmdline of "mono\0/opt/App.exe\0restart" gives "App"; with no
                // .exe argument the process name is kept.
                return System.IO.Path.GetFileNameWithoutExtension(System.IO.File.ReadAllText(cmdline).Split('\0').FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)) ?? process.ProcessName);
            }
            return process.ProcessName;
        }
        catch (Exception)
        {
            // 列出之后已退出的进程不算
            return "";
        }
    }

    private void Initial()
    {
        // The limit is only ever raised; a value already at or above 512 is left as it is.
        if (System.Net.ServicePointManager.DefaultConnectionLimit < 512)
        {
            System.Net.ServicePointManager.DefaultConnectionLimit = 512;
        }
    }

    /// <summary>
    /// An args[0] equal to "restart" makes any running copy close without a prompt.
    /// </summary>
    public void Start(string[] args)
	{
        try
        {
            _logger.LogInformation("程序启动");
            //如果程序已运行，则关闭已有程序，继续运行
            var restart = false;
            //根据启动参数，完成特定操作
            if (args != null && args.Length >= 1)
            {
                if (args[0] == "restart")
                {
                    restart = true;
                }
            }

            // Each return inside the try still runs the finally block, so stopping here or after
            // an upgrade also ends the process.
            if (JudgeAppIsRun(restart))
            {
                return;
            }

            Initial();

            // True means an upgrade was handed to the upgrade service, so this run stops.
            if (_upgradeAppController.CheckAppNeedUpgrade())
            {
                return;
            }

            //升级数据库
            _upgradeDbController.UpgradeDb();
            // Both database steps finish before the scheduler is resolved and the main form is
            // shown.
            _databaseInitializer.InitializeDatabase();
            // 启动后台任务（采集、转换、导出）
            _serviceProvider.GetRequiredService<QuartzStart>();
			// Blocks until the main form closes; the finally block then ends the process.
			Application.Run(_serviceProvider.GetRequiredService<MainForm>());
		}
		catch (Exception e)
		{
            _logger.LogError(e, "【助发工具箱】启动时出现异常");

            // Same text test as in ExcuteUseProgessBarForm.AfterFinish; a matching error gets only
            // the permission hint.
            if (e.Message != null && (e.Message.IndexOf("无法生成临时类(result=1)") >= 0 || (e.Message.IndexOf("unable to", StringComparison.OrdinalIgnoreCase) >= 0 && e.Message.IndexOf("(result=1)", StringComparison.OrdinalIgnoreCase) >= 0))
			    || (e.StackTrace != null && (e.StackTrace.IndexOf("无法生成临时类(result=1)") >= 0 ||
			                                 (e.StackTrace.IndexOf("unable to", StringComparison.OrdinalIgnoreCase) >= 0 &&
			                                  e.StackTrace.IndexOf("(result=1)", StringComparison.OrdinalIgnoreCase) >= 0))))
			{
				MessageBox.Show("【助发工具箱】启动时出现异常，可能是360杀毒、卡巴斯基等安全软件限制了权限导致的。"+ System.Environment.NewLine, "启动失败");
			}
			else
			{
				if (e.Message.IndexOf("数据库") >= 0 || e.Message.IndexOf("配置") >= 0) //因为升级工具比主程序先运行，所以这个异常一般是由于更新工具修复数据库文件造成的
				{
					MessageBox.Show("【助发工具箱】启动时出现异常，需要立即关闭。" + System.Environment.NewLine + "您可以联系客服解决问题");
                }
				else
				{
					// A missing table or view triggers a schema repair attempt. A failed repair is
					// only logged, and the repair-program step below runs either way.
					if (e.Message.IndexOf("表或视图") >= 0 && e.Message.IndexOf("不存在") >= 0)
					{
						//修复数据库，进行再一次启动
						try
						{
							_upgradeDbController.RepaireDbSchema();
						}
						catch (Exception ex)
						{
                            _logger.LogError(ex, "修复数据库出现异常");
                        }
					}

					// The repair program is launched only if its file exists; otherwise the raw
					// message is shown.
					var repairProgramFileName = AppConfig.RepairAppFile;
					if (System.IO.File.Exists(repairProgramFileName))
					{
						MessageBox.Show("【助发工具箱】启动时出现异常，即将进行自动修复。修复完成后即可启动");
						ProcessUtil.StartExe(repairProgramFileName);
					}
					else
					{
						MessageBox.Show("【助发工具箱】启动时出现异常，需要立即关闭。启动失败原因：" + e.Message + System.Environment.NewLine + "您可以联系旺旺客服解决问题", "启动失败");
					}
				}
			}
		}
		finally
		{
			// Runs on every path, including a normal close; the exit is logged before the process
			// kills itself.
            _logger.LogInformation("程序退出");
			// Exit closes the message loop, and KillSelf then ends the process outright.
			Application.Exit();
            KillSelf();
        }
	}
}

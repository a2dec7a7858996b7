using Microsoft.Extensions.Logging;

namespace ToolBox.Host.Filters;

/// <summary>
/// 记录未处理的异常，并在界面线程上提示用户。type 0 为界面线程，1 为其他线程（之后进程结束）。
/// </summary>
public class ExceptionHandlerService(ILogger<ExceptionHandlerService> logger) : IExceptionHandlerService
{
    private readonly ILogger<ExceptionHandlerService> _logger = logger;

    public void HandleException(Exception ex, int type)
    {
        _logger.LogError(ex, type == 0 ? "界面线程出现未处理的异常" : "后台线程出现未处理的异常");
        Action show = () => MessageBox.Show("程序出现异常：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated);
        if (form != null && form.InvokeRequired)
        {
            form.Invoke(show);
        }
        else
        {
            show();
        }
    }
}

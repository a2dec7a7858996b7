/*
 * Main builds the configuration from Configs/appsettings.json under the base directory, registers
 * services, builds the container and then hands control to ProgramController.Start with the
 * command-line arguments. ConfigureServices uses reflection to register every concrete Form and
 * UserControl in this assembly, along with logging, configuration, infrastructure, controllers and
 * AutoMapper. ServiceProvider and Configuration are static and are set once in Main. The exception
 * handlers read ServiceProvider, so the container must be built before either handler is attached.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;
using ToolBox.Common;
using ToolBox.Host.Profiles;
using ToolBox.Host.View;
using ToolBox.Host.View.Recharge;
using ToolBox.Host.Filters;
using ToolBox.Host.View.Update;
using ToolBox.Host.View.UserInfo;
using ToolBox.Infrastructure;

namespace ToolBox.Host;

static class Program
{
    public static IServiceProvider ServiceProvider { get; private set; }

    public static IConfiguration Configuration { get; private set; }

    [STAThread]
    static void Main(string[] args)
    {
        // The JSON file is not optional, so a missing appsettings.json throws here before any
        // window exists; reloadOnChange keeps the values in step with edits to the file.
        Configuration = new ConfigurationBuilder()
            .SetBasePath(Path.Combine(Path.GetFullPath(AppContext.BaseDirectory), @"Configs"))
            .AddJsonFile("appsettings.json", false, true)
            .Build();

        ApplicationConfiguration.Initialize();

        var services = new ServiceCollection();
        ConfigureServices(services);

        ServiceProvider = services.BuildServiceProvider();
        // CatchException sends UI-thread exceptions to the ThreadException event; this setting has
        // to be made before any window is created.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        // The second argument tells the handler where the exception came from: 0 for the UI thread
        // and 1 for the AppDomain-wide event below.
        Application.ThreadException += (sender, e) =>
            ServiceProvider.GetService<IExceptionHandlerService>()?.HandleException(e.Exception, 0);

        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
        {
            var exceptionHandlerService = ServiceProvider.GetService<IExceptionHandlerService>();
            // ExceptionObject is typed as object, so a thrown value that is not an Exception is
            // not forwarded.
            if (e.ExceptionObject is Exception exception && exceptionHandlerService != null)
                exceptionHandlerService.HandleException(exception, 1);
        };

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // GetRequiredService throws if ProgramController is not registered, which
        // ConfigureServices does near its end.
        var programController = ServiceProvider.GetRequiredService<ProgramController>();
        programController.Start(args);
    }
    private static void ConfigureServices(IServiceCollection services)
    {
        var forms = Assembly.GetExecutingAssembly().GetTypes()
            .Where(t => t.IsSubclassOf(typeof(Form)) && !t.IsAbstract);

        var userControls = Assembly.GetExecutingAssembly().GetTypes()
            .Where(t => t.IsSubclassOf(typeof(UserControl)) && !t.IsAbstract);

        foreach (var form in forms)
        {
            // A transient registration gives a new form instance on each resolve, so a closed and
            // disposed form is never handed out again.
            services.AddTransient(form);
        }

        foreach (var control in userControls)
        {
            // The listed controls are transient. Every other control is scoped, and when it is
            // resolved from the root ServiceProvider, each resolve returns the same instance.
            if (control == typeof(CouponControl) ||
                control == typeof(ProductDescriptionControl) ||
                control == typeof(OrderRecordControl) ||
                control == typeof(UserCenterControl) ||
                control == typeof(PersonalDataControl) || control == typeof(LogInWithAccountControl) ||
                control == typeof(LoginWithCaptchaControl))
                services.AddTransient(control);
            else
                services.AddScoped(control);
        }

        // The NLog configuration is loaded from Configs/NLog.config next to the assembly, before
        // AddNLog wires it into logging.
        NLog.LogManager.Configuration =
            new NLog.Config.XmlLoggingConfiguration(
                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Configs", "NLog.config"));

        services.AddLogging(loggingBuilder =>
        {
            loggingBuilder.ClearProviders(); // 移除默认提供者  
            loggingBuilder.AddNLog();
        });
        // Because this is the last ILoggerFactory registration, it is the one returned when a
        // single ILoggerFactory is resolved.
        services.AddSingleton<Microsoft.Extensions.Logging.ILoggerFactory>(new NLogLoggerFactory());
        services.AddSingleton<IExceptionHandlerService, ExceptionHandlerService>();

        // 注册配置  
        services.AddSingleton(Configuration);
        // The AppConfig section is passed on here, after Configuration is built and before the
        // infrastructure registrations that follow.
        AppConfig.Initialize(Configuration.GetSection("AppConfig"));

        services.AddInfrastructure(Configuration);

        services.AddTransient<UpgradeAppController>();
        services.AddTransient<ProgramController>();
        services.AddTransient<UpgradeDbController>();
        ConfigureAutoMapper(services);
    }

    public static void ConfigureAutoMapper(IServiceCollection services)
    {
        // Object mappings come only from DtoProfile.
        services.AddAutoMapper(c => c.AddProfile<DtoProfile>());
    }
}

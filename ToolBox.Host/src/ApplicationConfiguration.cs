/*
 * Applies the WinForms visual-style and text-rendering defaults at startup.
 */
namespace ToolBox.Host;

internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}

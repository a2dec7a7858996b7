/*
 * Declares one method that receives an exception along with an integer type code.
 */
namespace ToolBox.Host.Filters;

public interface IExceptionHandlerService
{
    void HandleException(Exception ex, int type);
}

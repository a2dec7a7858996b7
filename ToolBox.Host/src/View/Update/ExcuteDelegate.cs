/*
 * Declares a delegate that takes any number of object arguments and returns an object.
 */
namespace ToolBox.Host.View.Update;

public delegate object ExcuteDelegate(params object[] parms);

/*
 * Runs a task behind a progress-bar form: each overload builds a new ExcuteUseProgessBarForm and
 * hands it the task name, the flag choosing whether the delegate runs on the view thread, the
 * delegate and its arguments. The form's result is returned unchanged as an object. Callers choose
 * a variant: plain Start, Start with an interval, or StartByShow.
 */
using AntdUI;

namespace ToolBox.Host.View.Update
{
    public class ExcuteUseProgessBar
    {
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <param name="useViewThreadExcute"></param>
        /// <param name="excuteDelegate"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static object Excute(string taskName,bool useViewThreadExcute, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            // No form instance is reused, so each call gets its own form.
            ExcuteUseProgessBarForm excuteUseProgessBarForm = new ExcuteUseProgessBarForm();
            return excuteUseProgessBarForm.Start(taskName, useViewThreadExcute, excuteDelegate, parms);
        }
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <param name="taskName"></param>
        /// <param name="interval"></param>
        /// <param name="useViewThreadExcute"></param>
        /// <param name="excuteDelegate"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static object Excute(string taskName,int interval,bool useViewThreadExcute, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            ExcuteUseProgessBarForm excuteUseProgessBarForm = new ExcuteUseProgessBarForm();
            // The interval is passed to the form as given; this class does not check it.
            return excuteUseProgessBarForm.Start(taskName, interval,useViewThreadExcute, excuteDelegate, parms);
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <param name="useViewThreadExcute"></param>
        /// <param name="excuteDelegate"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static object ExcuteByShow(string taskName, bool useViewThreadExcute, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            ExcuteUseProgessBarForm excuteUseProgessBarForm = new ExcuteUseProgessBarForm();
            // Differs from the first overload only in calling StartByShow instead of Start.
            return excuteUseProgessBarForm.StartByShow(taskName, useViewThreadExcute, excuteDelegate, parms);
        }
    }
}

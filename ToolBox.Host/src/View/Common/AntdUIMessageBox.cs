/*
 * Shows AntdUI modal dialogs and auto-closing messages owned by the Form that contains the given
 * control, found by walking up the Parent chain from the control itself. ModalShow moves itself
 * onto the control's UI thread when called from another thread and returns the dialog result.
 * MessageShow does no thread switching.
 */
using AntdUI;

namespace ToolBox.Host.View.Common;

public static class AntdUIMessageBox
{
    public static DialogResult ModalShow(Control control, string title, string message,TType type=TType.Info)
    {
        if (control.InvokeRequired)
        {
            // Re-enters this same method through Invoke, which blocks until the UI thread returns
            // the result.
            return (DialogResult)control.Invoke(new Func<Control, string, string,TType, DialogResult>(ModalShow),
                control,
                title, message,type);
        }
        // The walk starts at the control itself, so a form passed in owns the modal.
        var topForm = control;
        while (topForm is not (System.Windows.Forms.Form or null))
        {
            topForm = topForm.Parent;
        }

        // A control with no Form above it gives the modal a null owner.
        return Modal.open(new Modal.Config(topForm is not null ? (System.Windows.Forms.Form)topForm : null, title, message)
        {
            Mask = true,
            Font = new System.Drawing.Font("Segoe UI", 10F),
            Icon = type,
        });
    }

    public static void MessageShow(Control control, string msg, TType type = TType.Info)
    {
       
        var topForm = control;
        while (topForm is not (System.Windows.Forms.Form or null))
        {
            topForm = topForm.Parent;
        }

        // AutoClose = 2 is handed to AntdUI as the close delay.
        AntdUI.Message.open(new AntdUI.Message.Config((System.Windows.Forms.Form)topForm, msg, type)
        {
            Font = new System.Drawing.Font("Segoe UI", 10F),
            Icon = type,
            AutoClose = 2,
        });
    }
}

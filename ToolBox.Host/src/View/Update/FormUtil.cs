/*
 * Shared WinForms helpers: a lazily created hidden label that serves as a marshalling target for
 * Invoke, and a routine that applies a fixed, centered window style.
 */
namespace ToolBox.Host.View.Update
{
	public class FormUtil
	{
		private static System.Windows.Forms.Label _invokeLabel = null;

		private static object _lockObj = new object();

		/// <summary>
		/// Reading Handle ties the label to the thread that first reads this property, and later
		/// Invoke calls on the label run on that thread.
		/// </summary>
		public static System.Windows.Forms.Label InvokeLabel
		{
			get
			{
				if (_invokeLabel is null)
				{
					lock (_lockObj)
					{
						if (_invokeLabel is null)
						{
							// Published only once its handle exists, so a reader outside the lock
							// never gets a label without one.
							var label = new System.Windows.Forms.Label();
							var handle = label.Handle;
							_invokeLabel = label;
						}
					}
				}

				return _invokeLabel;
			}
		}

		public static void FormIntial(System.Windows.Forms.Form form, bool maximizeBox, bool minimizeBox)
		{
			// A null form is ignored.
			if (form == null)
			{
				return;
			}

			form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			form.MaximizeBox = maximizeBox;
			form.MinimizeBox = minimizeBox;

		}

		public static void AdFormIntial(System.Windows.Forms.Form form)
		{
		}
	}
}

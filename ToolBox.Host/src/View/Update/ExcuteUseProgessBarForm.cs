/*
 * Runs a delegate on a BackgroundWorker while a small modal window animates a label and a progress
 * bar, then hands back the delegate's return value. A Start call stores the task text, delegate
 * and mode in fields, starts the worker and blocks in ShowDialog. DoWork writes _returnObj, and
 * RunWorkerCompleted routes to AfterFinish, which stops the timer, sets the dialog result, reports
 * any error and closes the window so Start can return. The window stays fully transparent for its
 * first half second, so a task that finishes sooner closes without ever being seen.
 */
using System.ComponentModel;

namespace ToolBox.Host.View.Update
{
	public class ExcuteUseProgessBarForm : System.Windows.Forms.Form
	{
		private delegate void AfterFinishDelegate(System.Exception error);

		/// <summary>
		/// Number of '&gt;' marks appended to the task text; it counts 1 to 15 on successive ticks,
		/// then wraps to 0.
		/// </summary>
		private int _dotCount;

		private string _taskInfo;

		/// <summary>
		/// Set in the Load handler; timer1_Tick measures the half-second reveal delay from it.
		/// </summary>
		private DateTime _beginTime;

		private ExcuteDelegate _excuteDelegate;

		/// <summary>
		/// Written by DoWork and read by Start after ShowDialog returns. It is reset to null at
		/// each start, so a run whose delegate throws returns null.
		/// </summary>
		private object _returnObj;

		/// <summary>
		/// When true, the delegate runs on the thread that owns FormUtil.InvokeLabel instead of on
		/// the worker thread.
		/// </summary>
		private bool _useViewThreadExcute;

		private IContainer components;

		private System.Windows.Forms.Label lblWarning;

		private System.Windows.Forms.ProgressBar progressBar;

		private System.Windows.Forms.Label lblTaskInfo;

		private System.Windows.Forms.Timer timer1;

		private BackgroundWorker backgroundWorker1;

		public ExcuteUseProgessBarForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// This overload replaces the designer's 500 ms tick with interval. The parms array reaches
		/// DoWork as the worker's single argument.
		/// </summary>
		public object Start(string taskName, int interval, bool useViewThreadExcute, ExcuteDelegate excuteDelegate, params object[] parms)
		{
			this.Text = taskName;
			_taskInfo = "正在" + taskName + "，请稍候";
			_excuteDelegate = excuteDelegate;
			_returnObj = null;
			_useViewThreadExcute = useViewThreadExcute;
			base.TopMost = true;
			timer1.Interval = interval;
			timer1.Enabled = true;
			backgroundWorker1.RunWorkerAsync(parms);
			// Blocks until AfterFinish closes the dialog, so _returnObj is final when it is read
			// below.
			ShowDialog();
			return _returnObj;
		}

		/// <summary>
		/// Same as the overload above, but the timer keeps its current interval.
		/// </summary>
		public object Start(string taskName, bool useViewThreadExcute, ExcuteDelegate excuteDelegate, params object[] parms)
		{
			this.Text = taskName;
			_taskInfo = "正在" + taskName + "，请稍候";
			_excuteDelegate = excuteDelegate;
			_returnObj = null;
			_useViewThreadExcute = useViewThreadExcute;
			base.TopMost = true;
			timer1.Enabled = true;
			backgroundWorker1.RunWorkerAsync(parms);
			ShowDialog();
			return _returnObj;
		}

		/// <summary>
		/// Show returns at once without waiting for the worker, so the value returned is whatever
		/// _returnObj holds at that moment, normally the null just assigned.
		/// </summary>
		public object StartByShow(string taskName, bool useViewThreadExcute, ExcuteDelegate excuteDelegate, params object[] parms)
		{
			this.Text = taskName;
			_taskInfo = "正在" + taskName + "，请稍候";
			_excuteDelegate = excuteDelegate;
			_returnObj = null;
			_useViewThreadExcute = useViewThreadExcute;
			base.TopMost = true;
			timer1.Enabled = true;
			backgroundWorker1.RunWorkerAsync(parms);
			Show();
			return _returnObj;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Load sets Opacity to 0. Once 0.5 s have passed, the window becomes opaque and drops
			// TopMost, and from then on this branch is skipped.
			if (base.Opacity < 0.1)
			{
				if ((DateTime.Now - _beginTime).TotalSeconds >= 0.5)
				{
					base.TopMost = false;
					base.Opacity = 1.0;
				}
			}

            SetCurProgress();
        }

		/// <summary>
		/// With the 500 ms default, each tick adds one mark and one progress step. The bar keeps
		/// its default 0 to 100 range, so it sweeps in about 50 s and then restarts at Minimum.
		/// </summary>
		private void SetCurProgress()
		{
            // 显示提示文字
            if (_dotCount >= 15)
            {
                _dotCount = 0;
            }
			else
			{
				_dotCount++;
			}

            // For example, a _dotCount of 3 appends ">>>" to the task text.
            var dots = "";
			for (var i = 0; i < _dotCount; i++)
			{
				dots += ">";
			}

			lblTaskInfo.Text = _taskInfo + dots;
			// Hidden on every tick, so the red warning label stays hidden while the task runs.
			lblWarning.Visible = false;

			// 滚动进度条
			if (progressBar.Value < progressBar.Maximum)
			{
				progressBar.Value++;
				return;
			}

            if (progressBar.Value >= progressBar.Maximum)
			{
				progressBar.Value = progressBar.Minimum;
			}
        }

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
            object[] parms = null;
            if (e.Argument != null)
            {
                // An argument that is not an object array yields null here, and the delegate then
                // receives null.
                parms = e.Argument as object[];
            }
            if (_useViewThreadExcute)
			{
				// Invoke marshals the call to the thread that created the label's handle and
				// blocks until it returns. Wrapping parms in a new array makes the whole array the
				// delegate's single argument.
				_returnObj = FormUtil.InvokeLabel.Invoke(_excuteDelegate, new object[] { parms });
				return;
			}

			// An exception thrown here is caught by BackgroundWorker and arrives as e.Error in
			// RunWorkerCompleted.
			_returnObj = _excuteDelegate(parms);
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Marshals to the form's thread if the completion event arrives on another thread,
			// since AfterFinish touches controls.
			if (InvokeRequired)
			{
				var d = new AfterFinishDelegate(AfterFinish);
				Invoke(d, e.Error);
				return;
			}

			AfterFinish(e.Error);
		}

		private void ExcuteUseProgessBarForm_Load(object sender, EventArgs e)
		{
			// The window starts invisible; timer1_Tick reveals it later.
			base.Opacity = 0;
			_beginTime = DateTime.Now;
			lblWarning.Visible = false;
		}

		private void AfterFinish(Exception error)
		{
			base.TopMost = false;
			timer1.Enabled = false;
            if (error == null)
			{
				base.DialogResult = DialogResult.OK;
			}
			else
			{
                // An error whose message or stack trace contains the Chinese temporary-class text,
                // or both "unable to" and "(result=1)" in any case, gets a permission hint instead
                // of the raw message.
                if (error.Message != null && (error.Message.IndexOf("无法生成临时类(result=1)") >= 0 || (error.Message.IndexOf("unable to", StringComparison.OrdinalIgnoreCase) >= 0 && error.Message.IndexOf("(result=1)", StringComparison.OrdinalIgnoreCase) >= 0))
				    || (error.StackTrace != null && (error.StackTrace.IndexOf("无法生成临时类(result=1)") >= 0 ||
				                                     (error.StackTrace.IndexOf("unable to", StringComparison.OrdinalIgnoreCase) >= 0 &&
				                                      error.StackTrace.IndexOf("(result=1)", StringComparison.OrdinalIgnoreCase) >= 0))))
				{
					System.Windows.Forms.MessageBox.Show(Text + "失败。可能是360杀毒、卡巴斯基等安全软件限制了权限导致的。"+ System.Environment.NewLine + "请根据稍后弹出的网页的提示，解决权限不足的问题", Text + "失败");
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(Text + "失败。失败原因：" + error.Message, Text + "失败");
				}

				// Abort tells a caller that checks DialogResult that the task failed; _returnObj
				// is still null because the delegate never returned.
				base.DialogResult = DialogResult.Abort;
			}

			// Closing ends ShowDialog and lets Start return.
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcuteUseProgessBarForm));
            lblWarning = new System.Windows.Forms.Label();
            progressBar = new System.Windows.Forms.ProgressBar();
            lblTaskInfo = new System.Windows.Forms.Label();
            timer1 = new System.Windows.Forms.Timer(components);
            backgroundWorker1 = new BackgroundWorker();
            SuspendLayout();
            // 
            // lblWarning
            // 
            lblWarning.AutoSize = true;
            lblWarning.ForeColor = System.Drawing.Color.Red;
            lblWarning.Location = new System.Drawing.Point(12, 94);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new System.Drawing.Size(29, 12);
            lblWarning.TabIndex = 5;
            lblWarning.Text = "提示";
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(13, 56);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(300, 23);
            progressBar.TabIndex = 4;
            // 
            // lblTaskInfo
            // 
            lblTaskInfo.AutoSize = true;
            lblTaskInfo.Location = new System.Drawing.Point(12, 31);
            lblTaskInfo.Name = "lblTaskInfo";
            lblTaskInfo.Size = new System.Drawing.Size(77, 12);
            lblTaskInfo.TabIndex = 3;
            lblTaskInfo.Text = "正在执行任务";
            // 
            // timer1
            // 
            timer1.Interval = 500;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            // 
            // ExcuteUseProgessBarForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(325, 136);
            Controls.Add(lblWarning);
            Controls.Add(progressBar);
            Controls.Add(lblTaskInfo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExcuteUseProgessBarForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "执行进度";
            Load += new System.EventHandler(ExcuteUseProgessBarForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
	}
}

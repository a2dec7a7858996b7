/*
 * Runs a step-by-step updater window. Main turns the command line into the shared AppStartupInfo
 * values and opens the form. The Next button checks the configured update server through
 * DownloadUpdateInfo and may kill a running copy of the target program. It then hands the work to
 * a UclDownFilePanel, which downloads and applies the files. The welcome, finish and download
 * panels share pnlMain and are swapped with Hide and Show. The Next button's caption also serves
 * as state: once it reads "完成", a click closes the form and closing asks no question. On close,
 * the target program is started again when an update was found and a startup file is known.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using UpdateUtil;
using CommonUtil;
using System.Net;

namespace UpdateApp
{
	/// <summary>
	/// App升级程序
	/// </summary>
	public class FrmDown : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public so UclDownFilePanel can enable it and give it the finish caption once the update
		/// ends.
		/// </summary>
		public System.Windows.Forms.Button btnNextStep;
		/// <summary>
		/// Public so the download panel can disable cancelling when it shows its result.
		/// </summary>
		public System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel pnlLeft;
		/// <summary>
		/// Holds the step panels; welcome, finish and download panels are all added here and shown
		/// one at a time.
		/// </summary>
		private System.Windows.Forms.Panel pnlMain;
		private System.ComponentModel.Container components = null;
        //以下为用户控件
		private UclWelComePanel uclWelcome = null;
		private UclUpdateFinish uclFinish = null;
        //文件升级
		private UclDownFilePanel uclDownFile = null;

        /// <summary>
        /// Set from NeedUpdate. Together with a non-empty StartupFile it decides whether
        /// FrmDown_Closed starts the target program, and it stays true even if the later download
        /// fails.
        /// </summary>
        private bool isUpdate = false;

        /// <summary>
        /// Refreshed from UpdateConfig on each Next click, only to test whether a server address is
        /// configured.
        /// </summary>
        private string downloadUpdatefileListUrl;

		public FrmDown()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDown));
            this.btnNextStep = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.SuspendLayout();

            this.btnNextStep.Location = new System.Drawing.Point(432, 440);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(72, 23);
            this.btnNextStep.TabIndex = 1;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);

            this.btnCancel.Location = new System.Drawing.Point(520, 440);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.pnlMain.Location = new System.Drawing.Point(136, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(488, 416);
            this.pnlMain.TabIndex = 4;

            this.pnlLeft.BackColor = System.Drawing.SystemColors.Highlight;
            this.pnlLeft.BackgroundImage = global::UpdateApp.Properties.Resources.升级;
            this.pnlLeft.ForeColor = System.Drawing.SystemColors.Highlight;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(133, 414);
            this.pnlLeft.TabIndex = 3;

            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(616, 473);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNextStep);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(632, 512);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(632, 512);
            this.Name = "FrmDown";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "助发工具箱升级";
            this.Closed += new System.EventHandler(this.FrmDown_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDown_FormClosing);
            this.Load += new System.EventHandler(this.FrmDown_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try
            {
                // Turns off the Expect: 100-continue handshake for all web requests in this
                // process, so request bodies are sent without first waiting for a 100 response.
                ServicePointManager.Expect100Continue = false;

				string startupPath = "";	//启动程序的路径
				string startupFile = "";	//启动文件的路径
                string sequence = "";  //启动序列
                

                //获取启动序列 ：启动文件启动、上次更新失败重启

                //dotnet执行exe文件时，args[0]为需要执行的exe文件路径
                if (args == null || args.Length == 0)
                {
					// With no arguments the updater works on its own folder and has no program to
					// start afterwards.
					startupPath	= Application.StartupPath;//获取程序目录
					startupFile =""; 

                }
                else
                {
                    // Index 0 is skipped, index 1 is the startup file and index 2 is the sequence.
                    // A "/c" at any index is skipped but still takes up its position. For example,
                    // "x /c file" leaves no startup file and makes "file" the sequence.
                    for ( int i = 0; i < args.Length; i++ )
					{
						if(i == 0 || args[i] =="/c")
						{
							continue;  //直接结束这一次循环
						}
						if ( i == 1 ) 
						{
							// Commas become spaces, so a path with spaces can be passed as one
							// argument; "C:\My,App\a.exe" becomes "C:\My App\a.exe".
							System.IO.FileInfo fi = new System.IO.FileInfo(args[i].Replace(",", " "));
							if(!fi.Exists)
							{
								// Caught below and only logged, so a bad path ends the process
								// without showing any window.
								throw new Exception("启动文件不存在");
							}
							startupPath = fi.DirectoryName;
							startupFile = fi.FullName;
						}
						else if(i == 2)
						{
							sequence = args[ i ];
						}
                    }

                }

                // The form opens only when a path was set. Arguments with nothing at index 1, such
                // as a single argument, leave both values empty and the process exits silently.
                if ( (startupPath != null && startupPath.Length > 0) || (startupFile != null && startupFile.Length > 0) )
                {
					// Static state read later by UpdateUtil, the Next handler and the close
					// handler that starts the program.
					UpdateUtil.AppStartupInfo.AppBasePath = startupPath;
					UpdateUtil.AppStartupInfo.StartupFile = startupFile;
					UpdateUtil.AppStartupInfo.Sequence = sequence;

                    Application.Run( new FrmDown());
                }
            } 
                //不向用户弹出异常信息
			catch( Exception ex )
			{
                // Errors are logged rather than shown, so any failure here ends the process
                // quietly.
                CommonUtil.Log.WriteLog(ex);
            }
		}

        /// <summary>
        /// Returns the first process whose name, taken from GetProcessName, matches appName without
        /// ".exe", ignoring case; "Main.EXE" matches a process named "main". Returns null when
        /// nothing matches.
        /// </summary>
        private Process GetMainExeProcess(string appName)
        {
            //记录已启动的进程
            if (appName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                appName = appName.Substring(0, appName.Length - 4);
            }
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                if (GetProcessName(process).ToLower() == appName.ToLower())
                {
                    return process;
                }
            }

            return null;
        }
        /// <summary>
        /// Mono 下其他托管程序的进程名是 mono 本身，此时取命令行中 .exe 文件的名称
        /// </summary>
        private static string GetProcessName(Process process)
        {
            // Linux procfs file holding the NUL-separated command line; where it does not exist,
            // the plain ProcessName is used.
            string cmdline = "/proc/" + process.Id + "/cmdline";
            if (process.ProcessName.StartsWith("mono") && System.IO.File.Exists(cmdline))
            {
                // The first argument ending in ".exe" is taken as the hosted program; if there is
                // none, this falls back to ProcessName.
                foreach (string arg in System.IO.File.ReadAllText(cmdline).Split('\0'))
                {
                    if (arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    {
                        return System.IO.Path.GetFileNameWithoutExtension(arg);
                    }
                }
            }
            return process.ProcessName;
        }
        /// <summary>
        /// 防止后台的程序持续的升级，避免了无限循环的操作，浪费系统的资源，
        /// 同时保证同时只运行一套升级程序
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        private bool IsRuning(string appName)
        {
            // This process counts too, so true means at least one other copy with the same name is
            // running; the scan stops at the second match.
            bool needExit = false ;//是否需要退出程序

            Process[] allProcess = Process.GetProcesses();//获取进程

            //判断是否存在两个UpdateApp程序
            int sameAppNum = 0;//同名程序的数量
            foreach (Process process in allProcess)
            {
                if (GetProcessName(process).ToLower() == appName.ToLower())//找到同名的程序
                {
                    sameAppNum++;//同名程序加１
                    if (sameAppNum == 2)//达到２个时停止遍历
                    {
                        needExit = true;//同名程序为２，需要退出程序
                        break;
                    }
                }
            }
            return needExit;


        }
		private void FrmDown_Load(object sender, System.EventArgs e)
		{
			LoadUserControl();

            // Runs after the panels are loaded, so the form is complete when Close raises
            // FormClosing.
            if (IsRuning("UpdateApp") == true)
            {
                // The caption is not yet "完成", so FrmDown_FormClosing still asks the user before
                // this copy exits.
                Close();
            }
        
		}
		/// <summary>
		/// 加载UserControl
		/// </summary>
		private void LoadUserControl()
		{
			//欢迎界面
			uclWelcome = new UclWelComePanel();
			this.pnlMain.Controls.Add( uclWelcome );
			uclWelcome.Anchor=((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
			// The welcome panel is visible first; the finish panel stays hidden until a result is
			// reported.
			uclWelcome.Show();
			
			//完成界面
			uclFinish = new UclUpdateFinish();
			this.pnlMain.Controls.Add( uclFinish );
			uclFinish.Anchor=((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
			uclFinish.Hide();
		}

		/// <summary>
		/// 判断是否需要升级
		/// </summary>
		private bool NeedUpdate(out string fault)
		{
			// The caller relies on this split: false with a null fault means nothing to update,
			// while a non-null fault means the check itself failed.
			fault = null;
			try
			{
                return DownloadUpdateInfo.DownLoad();
			}
			catch( UpdateUtil.UpdateException ex )
			{
				// UpdateException messages reach the user; any other error gets generic text and
				// goes to the log.
				fault = "升级失败," + ex.Message;
			}
			catch( Exception ex )
			{
				fault = "升级失败,升级过程中出现意外错误";
                CommonUtil.Log.WriteLog(ex);
            }
			return false;
		}
		#region 事件处理

		/// <summary>
		/// 下一步升级
		/// </summary>
		private void btnNextStep_Click(object sender, System.EventArgs e)
		{
			string message = null;
			try
			{
				// A click after a result has been shown only closes the form, and the caption lets
				// FormClosing skip its question.
				if (this.btnNextStep.Text == "完成")
				{
					this.Close();
					return;
				}

				if ( this.IsDisposed) 
					return;


                downloadUpdatefileListUrl = UpdateConfig.DownloadUpdatefileListUrl;
                // An address made only of whitespace counts as not configured.
                if (downloadUpdatefileListUrl == null || downloadUpdatefileListUrl.Trim().Length <= 0)
				{
					this.uclWelcome.Hide();
					this.uclFinish.Show();

                    message = "程序升级失败！尚未配置升级服务器所在地址！";
					this.uclFinish.ShowUclFinish(false,message,null,System.Drawing.Color.Red);
					this.btnNextStep.Text = "完成";
				}
				else
				{
					string fault = null;
					// The server check runs synchronously on the UI thread.
					this.isUpdate = this.NeedUpdate(out fault);
					if (isUpdate == true)
					{
						//非零且路径下存在该文件
                        if (UpdateUtil.AppStartupInfo.StartupFile != "" && System.IO.File.Exists(UpdateUtil.AppStartupInfo.StartupFile))
                        {
                            //获取真正的应用程序文件
                            System.IO.FileInfo fileInfo  = new System.IO.FileInfo(UpdateUtil.AppStartupInfo.StartupFile);

                            //是否有.exe文件运行
                            Process exeProcess = GetMainExeProcess(fileInfo.Name);
                            // The running program is matched by file name, so StartupFile
                            // "...\Main.exe" looks for a process named "Main".
                            if (exeProcess != null)
                            {
                                DialogResult result =
                                    MessageBox.Show("主应用程序正在执行，升级前需要关闭应用程序。您确认要关闭应用程序吗？", "升级提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                // Cancel is the default button. It ends the wizard without
                                // updating, but isUpdate is already true, so closing still starts
                                // the program.
                                if (result == DialogResult.Cancel)
                                {
                                    this.uclWelcome.Hide();
                                    this.uclFinish.Show();
                                    message = "升级过程未完成，请关闭主应用程序后重试升级!";
                                    this.uclFinish.ShowUclFinish(false, message, null, System.Drawing.Color.Red);
                                    this.btnNextStep.Text = "完成";
                                    return;
                                }
                                else if (result == DialogResult.OK)
                                {
                                    if (!exeProcess.HasExited)
                                    {
                                        // WaitForExit blocks until the process has ended before
                                        // the download panel is created.
                                        exeProcess.Kill();
                                        exeProcess.WaitForExit();
                                    }
                                }
                            }
                        }
                  
						//显示文件下载（升级）界面
						this.uclWelcome.Hide();
						// Created only now; its Load handler, which starts the download thread,
						// runs once it joins the visible form.
						this.uclDownFile = new UclDownFilePanel();
						this.pnlMain.Controls.Add( this.uclDownFile);
						this.uclDownFile.Show();
						// Stays disabled until the panel's ShowUclFinish enables it again with the
						// finish caption.
						this.btnNextStep.Enabled = false;
						// The panel's timer ticks on this UI thread, so both references are set
						// before its first tick even if Load has already run.
						this.uclDownFile.FromDown = this;
						this.uclDownFile.UclFinish = this.uclFinish;

						// Read once here; when the worker finishes later, the panel disables
						// Cancel itself.
						if (this.uclDownFile.UpdateFinish == true)
						{
							this.btnCancel.Enabled = false;
						}	
					}
					else if (fault == null)
					{
						this.uclWelcome.Hide();
						this.uclFinish.Show();

                        // Shows the configured current version when one exists, otherwise a
                        // general message.
                        if (UpdateConfig.CurVersioin != null && UpdateConfig.CurVersioin != "")
                        {
                            message = "当前已经是最新版本[ " + UpdateUtil.UpdateConfig.CurVersioin + " ]，不需要进行升级!";
                        }
                        else
						{
							message = "系统文件已经是最新的不需要进行更新！";
						}
						this.uclFinish.ShowUclFinish(false,message,null,System.Drawing.Color.Black);
						this.btnNextStep.Text = "完成";
						return;
					}
					else
					{
						this.uclWelcome.Hide();
						this.uclFinish.Show();

						message = fault;
						this.uclFinish.ShowUclFinish(false,message,null,System.Drawing.Color.Red);
						this.btnNextStep.Text = "完成";
						return;
					}
				}
			}
			catch( Exception ex )
			{
				// Any error in the steps above ends the wizard with a generic message; details go
				// only to the log.
				this.uclWelcome.Hide();
				this.uclFinish.Show();

                message = "程序升级失败！升级过程中出现异常！";
				this.uclFinish.ShowUclFinish(false,message,null,System.Drawing.Color.Red);
				this.btnNextStep.Text = "完成";

                CommonUtil.Log.WriteLog(ex);
			}
		}

		/// <summary>
		/// 取消升级，关闭升级界面
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Goes through FrmDown_FormClosing, so an unfinished update asks for confirmation
			// first.
			Close();
		}
        // 执行应用程序
		private void Exec()
		{
			try
			{
                // Starts StartupFile using the default ProcessStartInfo settings.
                ProcessStartInfo info = new ProcessStartInfo();

                //执行启动程序
                info.FileName = UpdateUtil.AppStartupInfo.StartupFile;

                Process.Start(info);
			}
			catch(Exception ex)
			{
				// A failed start is logged and shown, but the form still closes.
				CommonUtil.Log.ErrorHandler("启动应用程序失败",ex);
				MessageBox.Show("启动应用程序失败,错误信息为:" + ex.Message);
			}
		}

		private void FrmDown_Closed(object sender, System.EventArgs e)
		{
			// Starts the program only when the check found an update, whether or not the download
			// succeeded; without a startup file nothing is started.
			if(AppStartupInfo.StartupFile!="" && this.isUpdate)
            {
                //升级成功，执行应用程序文件
                Exec();
			}
		}
		private void FrmDown_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Any close before the caption reads "完成" asks first, whether from Cancel, the title
			// bar or Close in Load. Choosing Cancel, the default, keeps the form open.
			if(this.btnNextStep.Text != "完成")
			{
				if (MessageBox.Show("升级还未完成，您确认要现在退出升级程序吗？","退出提示",MessageBoxButtons.OKCancel ,MessageBoxIcon.Question ,MessageBoxDefaultButton.Button2) != DialogResult.OK)
				{
					e.Cancel = true;
					return;
				}
			}
		}
		#endregion
	}
}

/*
 * Runs the download-and-apply step of the updater. On Load it lists the files from a new
 * UpdateFileList. It then starts a worker thread that downloads them with DownloadFiles, applies
 * them with Update and writes the new version into the config. Meanwhile a 200 ms UI timer polls
 * the shared download state and copies it into the list and progress bars. The worker and timer
 * share only updateFinish, updateFailMsg and the static UpdateUtil objects. Once updateFinish is
 * set, the timer stops and passes the result to the finish panel and the owning FrmDown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using UpdateUtil;
using CommonUtil;

namespace UpdateApp
{
	/// <summary>
	/// UclDownFile 的摘要说明。
	/// </summary>
	public class UclDownFilePanel : StepPanel
	{
		private System.Windows.Forms.GroupBox gbDownFiles;
		private System.Windows.Forms.GroupBox gbProcess;
		private System.Windows.Forms.ProgressBar prgFile;
		private System.Windows.Forms.Label lblFileProcess;
		private System.Windows.Forms.ProgressBar prgAllFile;
		private System.Windows.Forms.Label lblAllProcess;
		private System.Windows.Forms.ListView lvFileList;
		private System.Windows.Forms.ColumnHeader colFileName;
		private System.Windows.Forms.ColumnHeader colFileSize;
		private System.Windows.Forms.ColumnHeader colFileState;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		//更新文件列表
		private static UpdateUtil.UpdateFileList updateFileList;
		//更新下载文件类
		private static UpdateUtil.DownloadFiles downloadFiles;
		//更新类
		private static UpdateUtil.Update update;
		//是否已经更新成功
		private bool updateFinish;
		//更新失败消息
		private string updateFailMsg;
        //当前文件是否下载(作为是否下载过程中出现异常，或app.config配置有误，导致没有下载的标记
		private static bool isCurFileDown;

		/// <summary>
		/// 是否已经更新成功
		/// </summary>
		public bool UpdateFinish
		{
			get { return updateFinish; }
		}

		private System.Windows.Forms.Timer timer;
		private Thread thread;		    //升级子线程

		/// <summary>
		/// Owning form; its Next and Cancel buttons change when the result is shown.
		/// </summary>
		private FrmDown fromDown;		//主程序

		private UclUpdateFinish uclFinish;//完成界面

		/// <summary>
		/// FromDown
		/// </summary>
		public FrmDown FromDown
		{
			get{return this.fromDown;}
			set{this.fromDown=value;}
		}
		/// <summary>
		/// UclFinish
		/// </summary>
		public UclUpdateFinish UclFinish
		{
			get{return this.uclFinish;}
			set{this.uclFinish=value;}
		}


        public UclDownFilePanel()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();

		}
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.gbDownFiles = new System.Windows.Forms.GroupBox();
            this.lvFileList = new System.Windows.Forms.ListView();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colFileSize = new System.Windows.Forms.ColumnHeader();
            this.colFileState = new System.Windows.Forms.ColumnHeader();
            this.gbProcess = new System.Windows.Forms.GroupBox();
            this.prgFile = new System.Windows.Forms.ProgressBar();
            this.lblFileProcess = new System.Windows.Forms.Label();
            this.prgAllFile = new System.Windows.Forms.ProgressBar();
            this.lblAllProcess = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.gbDownFiles.SuspendLayout();
            this.gbProcess.SuspendLayout();
            this.SuspendLayout();

            this.gbDownFiles.Controls.Add(this.lvFileList);
            this.gbDownFiles.Location = new System.Drawing.Point(0, 8);
            this.gbDownFiles.Name = "gbDownFiles";
            this.gbDownFiles.Size = new System.Drawing.Size(488, 240);
            this.gbDownFiles.TabIndex = 0;
            this.gbDownFiles.TabStop = false;
            this.gbDownFiles.Text = "下载文件列表";

            this.lvFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colFileSize,
            this.colFileState});
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.Location = new System.Drawing.Point(1, 16);
            this.lvFileList.Name = "lvFileList";
            this.lvFileList.Size = new System.Drawing.Size(479, 220);
            this.lvFileList.TabIndex = 2;
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = System.Windows.Forms.View.Details;
            this.colFileName.Text = "文件名称";
            this.colFileName.Width = 228;
            this.colFileSize.Text = "文件大小";
            this.colFileSize.Width = 122;
            this.colFileState.Text = "文件下载状态";
            this.colFileState.Width = 117;

            this.gbProcess.Controls.Add(this.prgFile);
            this.gbProcess.Controls.Add(this.lblFileProcess);
            this.gbProcess.Controls.Add(this.prgAllFile);
            this.gbProcess.Controls.Add(this.lblAllProcess);
            this.gbProcess.Location = new System.Drawing.Point(0, 256);
            this.gbProcess.Name = "gbProcess";
            this.gbProcess.Size = new System.Drawing.Size(485, 152);
            this.gbProcess.TabIndex = 2;
            this.gbProcess.TabStop = false;
            this.gbProcess.Text = "下载文件进度";
            this.prgFile.Location = new System.Drawing.Point(8, 112);
            this.prgFile.Name = "prgFile";
            this.prgFile.Size = new System.Drawing.Size(470, 23);
            this.prgFile.TabIndex = 3;
            this.lblFileProcess.Location = new System.Drawing.Point(8, 80);
            this.lblFileProcess.Name = "lblFileProcess";
            this.lblFileProcess.Size = new System.Drawing.Size(470, 23);
            this.lblFileProcess.TabIndex = 2;
            this.lblFileProcess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.prgAllFile.Location = new System.Drawing.Point(8, 48);
            this.prgAllFile.Name = "prgAllFile";
            this.prgAllFile.Size = new System.Drawing.Size(470, 23);
            this.prgAllFile.TabIndex = 1;
            this.lblAllProcess.Location = new System.Drawing.Point(8, 24);
            this.lblAllProcess.Name = "lblAllProcess";
            this.lblAllProcess.Size = new System.Drawing.Size(470, 16);
            this.lblAllProcess.TabIndex = 0;
            this.lblAllProcess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // timer
            //
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);

            this.Controls.Add(this.gbProcess);
            this.Controls.Add(this.gbDownFiles);
            this.Name = "UclDownFilePanel";
            this.Size = new System.Drawing.Size(488, 416);
            this.Load += new System.EventHandler(this.UclDownFilePanel_Load);
            this.gbDownFiles.ResumeLayout(false);
            this.gbProcess.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

		private void UclDownFilePanel_Load(object sender, System.EventArgs e)
		{
            try
            {
				 // BindFileListList needs this list before FrmOnLoad builds the downloader from
				 // it.
				 updateFileList = new UpdateUtil.UpdateFileList();
				 this.BindFileListList();
				 this.FrmOnLoad();
            }
            catch(Exception ex)
            {
                CommonUtil.Log.ErrorHandler("升级过程出现意外错误，",ex);
				string message = "升级失败，升级过程出现意外错误";
				// A setup failure goes straight to the finish panel with a failure message.
				this.ShowUclFinish(false, message, null,System.Drawing.Color.Red);
            }
		}

		/// <summary>
		/// Gives the result to the finish panel and sets Next to the finish caption so its next
		/// click closes the wizard. It also disables Cancel and swaps this panel for the finish
		/// panel.
		/// </summary>
		private void ShowUclFinish(bool updateSuc,string message,string lastestVerDesc,Color color)
		{
			this.uclFinish.ShowUclFinish(updateSuc,message,lastestVerDesc,color);
			this.FromDown.btnNextStep.Enabled = true;
			this.FromDown.btnNextStep.Text = "完成";
			this.FromDown.btnCancel.Enabled = false;
			this.Hide();
			this.UclFinish.Show();

		}
		/// <summary>
		/// 定时器
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			// An empty list means nothing to download, so the first tick stops the timer and
			// reports success.
			if (downloadFiles.UpdateFiles.Count > 0)
			{
				// Progress is redrawn on the same tick that sees completion, so the finished state
				// appears before the panel is swapped.
				this.SetProperty();
				if (updateFinish)
				{
					this.timer.Stop();
					// If the owner form or finish panel is missing, the timer stops but no result
					// is shown.
					if ( this.fromDown != null && this.uclFinish != null)
					{
						// A null updateFailMsg means the worker neither raised an exception nor missed a file.
						if (updateFailMsg == null)
						{
							string message = "应用程序已成功升级到最新版本:" + UpdateUtil.UpdateConfig.CurVersioin;
							this.ShowUclFinish(true,message,updateFileList.LatestVersionDesc,System.Drawing.Color.Black);
						}
						else
						{
							string message = "升级失败，" + updateFailMsg;
							this.ShowUclFinish(false,message,null,System.Drawing.Color.Red);							
						}
					}
				}
			}
			else
			{
				this.timer.Stop();
				string message = "当前版本没有文件需要更新！";
				this.ShowUclFinish(true,message,null,System.Drawing.Color.Black);
			} 
		}
		/// <summary>
		/// 界面加载
		/// </summary>
		private void FrmOnLoad()
		{	
			//更新类
			update = new UpdateUtil.Update();
			//初始化下载文件类
			downloadFiles = new UpdateUtil.DownloadFiles(updateFileList.UpdateFiles);
			//初始化标记
			updateFinish = false;
			updateFailMsg = null;

			//显示文件下载进度(总进度)
			this.prgAllFile.Minimum				= 0;
			// Replaced by SetProperty on each tick: it becomes the UpdateFiles count while
			// downloading and 100 when finished.
			this.prgAllFile.Maximum				= downloadFiles.DownloadedFiles.Count;
			//显示当前文件下载进度
			this.prgFile.Minimum				= DownloadInfo.ProMinValue;
			this.prgFile.Maximum				= DownloadInfo.ProMaxValue;

			//启动子线程下载文件
			this.thread = new Thread(new ThreadStart(this.updateProductFile));
			// Started before the timer is enabled; the timer ticks only on the UI thread after
			// Load returns.
			this.thread.Start();

			//定时器准备（以便在下载过程中，实时显示状态）
			this.timer.Enabled					= true;
			this.timer.Interval					= 200;

		}

		/// <summary>
		/// 绑定排序文件列容器
		/// </summary>
		private  void BindFileListList()
		{
			try
			{
				lvFileList.Items.Clear();
				ListViewItem lvi = null;

				if ( updateFileList != null)
				{
					IList updateFiles = updateFileList.UpdateFiles;

					if (updateFiles != null && updateFiles.Count > 0	  )
					{
						UpdateUtil.UpdateFile updateFile =null;

						string showSize = "";
						int intSize = 0;

						//提示下载状态
						string state = "";
						for (int i = 0; i < updateFiles.Count; i++)
						{	
							updateFile = (UpdateUtil.UpdateFile) updateFiles[i];
							intSize = updateFile.Size;
                            

							// Sizes are cut to whole units: 1536 bytes gives 1536/1024 = 1, shown
							// as "1  K". Values under 1024 or from 1073741824 up are shown in
							// bytes.
							if (intSize >= 1024 && intSize < 1048576)
							{
                                //以Kb为单位
								intSize = intSize / 1024;
								showSize = intSize.ToString() + "  K";
							}					
							else if (intSize >= 1048576 && intSize < 1073741824 )
							{
                                 //以Mb为单位
								intSize = intSize / 1048576;
								showSize = intSize.ToString() + "  M";
							}
							else
								showSize = updateFile.Size.ToString() +"  Byte";

							if (isCurFileDown == true)
							{ 
								state  = "已下载";
							}
							else
							{
								state  = "未下载";
							}		

							//显示下载状态
							lvi = new ListViewItem (new string[] {updateFile.Name, showSize, state});
							lvFileList.Items.Add( lvi );

						}
						// Cleared after all rows are built, so a later listing starts from false.
						isCurFileDown= false;
					}
				}
			}
			catch(Exception ex)
			{
				string message=CommonUtil.Log.ErrorHandler("加载升级文件列表失败",ex);
				MessageBox.Show( message);
			}
		}

		/// <summary>
		/// 线程方法
		/// </summary>
		/// <returns></returns>
		private void updateProductFile()
		{
			try
			{
				// With no files the worker does nothing here, but still marks completion and
				// removes the temp folder.
				if(updateFileList != null && updateFileList.UpdateFiles.Count > 0)
				{
					downloadFiles.DownLoad();
					// Files are applied only when every download succeeded; otherwise the version
					// settings stay unchanged.
					if (downloadFiles.DownloadFinish)
					{
						update.UpdateFiles(updateFileList);

						//更新当前版本的配置项，lastVer＝curVer，curVer＝升级后的当前版本
						UpdateConfig.SetConfigValue("lastVer",UpdateConfig.GetConfigValue("curVer"));
						UpdateConfig.SetConfigValue("curVer",updateFileList.LatestVersion);
					}
					else
					{
						updateFailMsg = "升级文件未能全部下载";
					}
				}
			}
			catch (UpdateUtil.UpdateException ex)
			{
				updateFailMsg = ex.Message;
			}
			catch (Exception ex)
			{
				UpdateUtil.UpdateLog.ErrorHandler("升级程序时出现意外错误",ex);
				updateFailMsg = "升级程序时出现意外错误";
			}
			finally
			{
				// Set in finally so the timer stops polling on success and on failure alike.
				this.updateFinish = true;
				
				//升级完成之后，删除temp配置文件下的文件
				string updateTempDir=UpdateConfig.StartPath +	"\\temp";
				if (System.IO.Directory.Exists(updateTempDir))
				{
					try
					{
						System.IO.Directory.Delete(updateTempDir,true);
					}
					catch (Exception ex)
					{
						UpdateUtil.UpdateLog.ErrorHandler("删除升级临时文件失败",ex);
					}

				}

                //关闭升级子线程
				this.thread.Abort();
			}
		}

		/// <summary>
		/// 属性设置
		/// </summary>
		private void SetProperty()
		{
			try
			{
				// Three display states: finished, downloaded and applying, or still downloading.
				if(updateFinish)
				{
					//下载文件已完成
					this.gbProcess.Text							= "升级成功";

					//对文件列表的下载状态处理
					for (int i = 0; i < lvFileList.Items.Count; i++)
					{
						// Column 2 is the status column; every row is marked complete.
						lvFileList.Items[i].SubItems[2].Text = "完成";
					}

					//处理文件下载进度的状态显示
					this.lblFileProcess.Text					= "下载完成";
					this.lblAllProcess.Text						= "已下载文件 "+ downloadFiles.DownloadedFiles.Count.ToString() +"/"+downloadFiles.UpdateFiles.Count.ToString();
                    
                    //当前所下载文件(以当前所下载的比例为进度显示)
					this.prgFile.Value							= 100;
                    //总的所下载文件(以当前文件数和总共的文件数为基本单位，来进行进度显示)
					this.prgAllFile.Maximum						= 100;
					this.prgAllFile.Value						= 100;
                    }
				else if (downloadFiles.DownloadFinish)
				{
					this.gbProcess.Text							= "正在升级文件";
					this.prgFile.Value							= UpdateUtil.DownloadInfo.ProCurValue;
					this.lblAllProcess.Text						= "已升级文件 "+ downloadFiles.DownloadedFiles.Count.ToString() + "/"+ downloadFiles.UpdateFiles.Count.ToString();
					this.prgAllFile.Value						= (int)((downloadFiles.DownloadedFiles.Count/downloadFiles.UpdateFiles.Count*1.0)*(prgAllFile.Maximum-prgAllFile.Minimum));
				}
				else
				{
					this.gbProcess.Text							= "正在下载文件";

					//已下载的文件
					Dictionary<string, string> downloaded = new Dictionary<string, string>();
					for (int i = 0; i < downloadFiles.DownloadedFiles.Count; i++)
					{
						UpdateFile fileDown= (UpdateFile)downloadFiles.DownloadedFiles[i];
						downloaded[fileDown.Name] = fileDown.Name;
					}
					
					//根据下载状态，对文件列表的下载状态处理
					string lvFileName = null;
					for (int i = 0; i < lvFileList.Items.Count; i++)
					{
						lvFileName = lvFileList.Items[i].Text;

						if (downloaded.ContainsKey(lvFileName ) == true)
						{
							// Rows already marked complete are left as they are.
							if (lvFileList.Items[i].SubItems[2].Text != "完成")
							{
								lvFileList.Items[i].SubItems[2].Text = "完成";
							}
						}
					}
					//处理文件下载进度的状态显示
					this.lblFileProcess.Text					= UpdateUtil.DownloadInfo.CurOperate;
					this.prgFile.Value							= UpdateUtil.DownloadInfo.ProCurValue;

                    //上面写的总是有问题，在升级的时候，进度条不动
                    this.prgFile.Minimum = UpdateUtil.DownloadInfo.ProMinValue;
                    this.prgFile.Maximum = UpdateUtil.DownloadInfo.ProMaxValue;

					this.lblAllProcess.Text						= "已升级文件 "+ downloadFiles.DownloadedFiles.Count.ToString() + "/"+ downloadFiles.UpdateFiles.Count.ToString();
					this.prgAllFile.Maximum						= downloadFiles.UpdateFiles.Count;
					this.prgAllFile.Minimum						= 0;
					// The count is multiplied by the range before dividing: 3 of 4 files with
					// Maximum 4 gives (3*4)/4 = 3.
					this.prgAllFile.Value						= (int)((downloadFiles.DownloadedFiles.Count*(prgAllFile.Maximum-prgAllFile.Minimum))/downloadFiles.UpdateFiles.Count*1.0);
                    
				}
			}
			catch(System.IO.IOException ex)
			{
				// Disk errors are shown in a message box, other errors only logged; neither stops
				// the timer.
				MessageBox.Show("下载文件过程中出现磁盘信息错误，" + ex.Message );
			}
			catch(Exception ex)
			{
				CommonUtil.Log.WriteLog(ex.Message);
			}
		}
	}
}

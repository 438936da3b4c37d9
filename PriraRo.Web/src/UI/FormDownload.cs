/*
 * Downloads one link into the Download folder under the startup directory and shows progress and
 * the result. The download starts in OnLoad, after the folder has been created. WebClient's events
 * then come back on the UI thread that started it. The single button cancels while the download
 * runs and closes the dialog once it is done.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using PriraRo.Web.Common;
using PriraRo.Web.Utils;

namespace PriraRo.Web.UI
{
    /// <summary>
    /// 下载网页链接的文件到盒子目录下的 Download 文件夹
    /// </summary>
    public class FormDownload : ShadowChildForm
    {
        private readonly string href;
        private readonly WebClient client = new WebClient();

        public FormDownload(string title, string href)
        {
            this.href = href;
            InitializeComponent();
            NotAllowResize = true;
            labelCaption.Text = string.Format("正在下载【{0}】", title);
            string name = Path.GetFileName(new Uri(href).LocalPath);
            // The file name is taken from the URL path. For example, "/files/setup.exe" gives
            // "setup.exe". A path ending in "/" gives an empty name, and then the title is used.
            FilePath = Path.Combine(Path.Combine(Application.StartupPath, "Download"), string.IsNullOrEmpty(name) ? title : name);
            client.DownloadProgressChanged += (s, e) => progressBar.Value = e.ProgressPercentage;
            client.DownloadFileCompleted += Client_DownloadFileCompleted;
        }

        /// <summary>
        /// 下载到的文件
        /// </summary>
        private string FilePath { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UserTools.CreateDirtory(Path.GetDirectoryName(FilePath));
            client.DownloadFileAsync(new Uri(href), FilePath);
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // After a cancel the form is already closing, so nothing is updated.
            if (e.Cancelled)
                return;
            if (e.Error != null)
            {
                labelInfo.Text = "下载失败：" + e.Error.Message;
                return;
            }
            // Progress events may stop short of 100, so the bar is set to 100 when the download
            // finishes.
            progressBar.Value = 100;
            labelInfo.Text = "下载完成：" + FilePath;
            btnClose.Text = "关闭";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Once the download has finished, CancelAsync does nothing and the click only closes
            // the form.
            client.CancelAsync();
            Close();
        }

        #region 设计器
        private void InitializeComponent()
        {
            this.labelCaption = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelInfo = new System.Windows.Forms.Label();
            this.btnClose = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCaption.Location = new System.Drawing.Point(20, 20);
            this.labelCaption.Name = "labelCaption";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(24, 60);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(420, 20);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(24, 90);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(420, 40);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(354, 140);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 32);
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormDownload
            // 
            this.ClientSize = new System.Drawing.Size(468, 190);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelInfo;
        private MetroFramework.Controls.MetroButton btnClose;
        #endregion
    }
}

/*
 * Installs or uninstalls a game's files on a background thread started in OnLoad, and reports each
 * step as a row in the list view through SetInfo. Installing downloads a zip into a temp cache
 * folder, extracts it with SevenZipExtractor, copies the result under the application's startup
 * folder, deletes the cache and, for one game name, rewrites a Vendor line in update.ini.
 * Uninstalling asks the main form to close the game, kills matching processes and deletes the game
 * folder. On success the worker sets IsComplete and closes the form on the UI thread; on an
 * exception it shows an error row, logs it and leaves the form open.
 */
using PriraRo.Web.Utils;
using PriraRo.Web.Vo;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;
using SevenZip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace PriraRo.Web.UI
{
    public partial class FormSetupWxplay : PriraRo.Web.Common.ShadowChildForm
    {

        /// <summary>
        /// Set by the Cancel button; only the download loop checks it, between buffer writes.
        /// </summary>
        public bool IsCancel { get; set; }
        public GameSetupInfo setupInfo { get; set; }
        /// <summary>
        /// Becomes true only after every step succeeds, just before the form closes, so it stays
        /// false after a cancel or a failure.
        /// </summary>
        public bool IsComplete { get; private set; }
        public bool IsUnInstall { get; set; }//是否是卸载程序
        public GameUrl PlantForm { get; set; }


        /// <summary>
        /// Install constructor: PlantForm must be non-null, because the caption here and
        /// SetupAssist read its Name, DownloadPath, ExeFile and PlantKey.
        /// </summary>
        public FormSetupWxplay(GameSetupInfo info, GameUrl plantForm)
        {
            InitializeComponent();
            NotAllowResize = true;
            PlantForm = plantForm;
            // The designer's sample columns and rows are cleared and the columns rebuilt, with the
            // title column centred.
            ListInfo.Columns.Clear();
            ListInfo.Items.Clear();
            ListInfo.Columns.Add("标题", 120, HorizontalAlignment.Center);
            ListInfo.Columns.Add("内容", 300, HorizontalAlignment.Left);

            setupInfo = info;
            labelCaption.Text = string.Format("检测到您是首次运行平台【{0}】的游戏，稍后为您安装", PlantForm.Name);
        }
        /// <summary>
        /// Uninstall constructor: PlantForm stays null, and UnInstallAssist never reads it.
        /// </summary>
        public FormSetupWxplay(GameSetupInfo info, bool isUnInstall)
        {
            InitializeComponent();
            setupInfo = info;
            IsUnInstall = isUnInstall;
            ListInfo.Columns.Clear();
            ListInfo.Items.Clear();
            ListInfo.Columns.Add("标题", 120, HorizontalAlignment.Center);
            ListInfo.Columns.Add("内容", 300, HorizontalAlignment.Left);
            labelCaption.Text = string.Format("当前正在：卸载【{0}】", setupInfo.GameName);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The work runs on a background thread so the window stays responsive, and
            // IsBackground keeps that thread from holding the process open on exit.
            base.OnLoad(e);
            (new Thread(() =>
            {
                if (IsUnInstall)
                {
                    UnInstallAssist();
                }
                else
                {

                    SetupAssist();
                }
            }) { IsBackground = true }).Start();
        }

        private void SetupAssist()
        {
            SetInfo("开始", "准备安装...");
            // The extraction folder sits inside the cache folder, so the recursive delete after
            // copying removes both the zip and the extracted files.
            string _cachePath = Environment.GetEnvironmentVariable("Temp") + "\\_PriraRo_s_e_t_u_p_\\";
            string _un_zippath = Environment.GetEnvironmentVariable("Temp") + "\\_PriraRo_s_e_t_u_p_\\Z_i_p_Result\\";
            UserTools.CreateDirtory(_cachePath);
            // For game "A" on platform "B" the archive is saved as "AB.zip" in the cache folder.
            string _setupPath = Path.Combine(_cachePath, setupInfo.GameName + PlantForm.Name + ".zip");
            string downloadpath = string.Empty;
            if (PlantForm.DownloadPath.Contains("http"))
            {
                downloadpath = PlantForm.DownloadPath;
            }
            else
            {
                downloadpath = string.Format("http://{0}", PlantForm.DownloadPath);
            }
            try
            {
                float percent = 0;
                using (WebResponse resp = WebRequest.Create(downloadpath).GetResponse())
                {
                    long size = resp.ContentLength;
                    SetInfo("下载", "正在下载文件...");
                    InitProgess((int)size);
                    Stream streamInput = resp.GetResponseStream();
                    using (Stream streamOutput = new FileStream(_setupPath, FileMode.Create, FileAccess.Write))
                    {
                        long hasreadsize = 0;
                        byte[] buffer = new byte[8192];
                        int read = streamInput.Read(buffer, 0, buffer.Length);
                        while (read > 0)
                        {
                            // On cancel both streams are closed and the method returns, leaving
                            // the partial zip and adding no status row.
                            if (IsCancel)
                            {
                                streamOutput.Close();
                                streamInput.Close();
                                return;
                            }
                            hasreadsize = read + hasreadsize;
                            streamOutput.Write(buffer, 0, read);
                            UpdateProgess((int)hasreadsize);
                            read = streamInput.Read(buffer, 0, buffer.Length);
                            // 服务器没有给出长度（-1）时不显示负的百分比
                            percent = size > 0 ? (float)hasreadsize / size * 100 : 0;
                            // With size 200000 and 50000 bytes read, percent is 25 and the row
                            // shows "25.00%".
                            UpdateProgess((int)percent);
                            SetInfo("下载", string.Format("正在下载文件...    {0}%", percent.ToString("#0.00")));
                        }
                        streamOutput.Close();
                        streamInput.Close();
                    }
                }
                SetInfo("安装", "正在安装文件...");
                InitProgess(100);

                // With startup folder C:\App, GamePath "Games" and platform "B", files go to
                // C:\App\Games\B.
                string pathCopy = Path.Combine(Application.StartupPath, setupInfo.GamePath);
                pathCopy = Path.Combine(pathCopy, PlantForm.Name);

                using (SevenZipExtractor extractor = new SevenZipExtractor(_setupPath))
                {
                    // The handler fires once per extracted file and shows the archive-wide
                    // percentage with that file's name.
                    extractor.FileExtractionStarted += new EventHandler<FileInfoEventArgs>
                        ((s, e) =>
                        {
                            UpdateProgess(e.PercentDone);
                            SetInfo("安装", string.Format("正在安装文件...    [{0}%] {1}", e.PercentDone, e.FileInfo.FileName));
                        });
                    extractor.ExtractArchive(_un_zippath);
                }
                SetInfo("检查", "正在检查文件完整性...");

                UserTools.CreateDirtory(pathCopy);
                UserTools.CopyFile(_un_zippath, pathCopy);
                Directory.Delete(_cachePath, true);
                RegeditUtils.SetBrowserEmulation(PlantForm.ExeFile);
                //更新 客户端 获取渠道ID的文件
                if (setupInfo.GameName == "镇魔曲网页版")
                {
                    string inipath = Path.Combine(pathCopy, "update.ini");

                    // Every line longer than six characters that starts with "vendor" in any case
                    // is replaced, so "VENDOR=old" becomes "Vendor=key"; if none matches, a line
                    // is appended. A missing update.ini throws and is reported as an install
                    // failure.
                    List<string> ls = new List<string>(File.ReadAllLines(inipath));
                    bool ishave = false;
                    for (int i = 0; i < ls.Count; i++)
                    {
                        if (ls[i].Length > 6 && ls[i].Substring(0, 6).ToLower() == "Vendor".ToLower())
                        {
                            ls[i] = "Vendor=" + PlantForm.PlantKey;
                            ishave = true;
                        }
                    }
                    if (!ishave)
                    {
                        ls.Add("Vendor=" + PlantForm.PlantKey);
                    }
                    File.WriteAllLines(inipath, ls.ToArray());
                }

                SetInfo("完成", "已完成安装");
                IsComplete = true;
                // The worker cannot close the form itself, so Close is marshalled to the UI
                // thread.
                Invoke(new MethodInvoker(Close));
            }
            catch (Exception ex)
            {
                SetInfo("安装失败", ex.Message);
                LogUtil.WriteErrLog(ex.Message, ex.ToString());
            }
        }

        private void UnInstallAssist()
        {
            try
            {
                InitProgess(100);
                SetInfo("准备", "正在关闭已打开的游戏...");
                FormMain.Instance.CloseCurrSetupAssist(setupInfo.GameName, false);

                if (Directory.Exists(setupInfo.ExePath))
                {
                    try
                    {
                        // Processes named after the game are killed only when its folder exists,
                        // and any error here is ignored so the uninstall goes on.
                        foreach (var proc in System.Diagnostics.Process.GetProcessesByName(setupInfo.GameName))
                        {
                            proc.Kill();
                        }

                    }
                    catch
                    {

                    }
                }
                UpdateProgess(100);


                InitProgess(100);
                SetInfo("卸载", "正在删除文件...");
                // Recursive delete; a missing folder throws and ends in the failure row.
                Directory.Delete(setupInfo.ExePath, true);
                FormMain.Instance.RemoveAssist(setupInfo);
                UpdateProgess(100);
                SetInfo("完成", "已完成卸载");
                // The pause keeps the completion row visible for a second before the form closes.
                Thread.Sleep(1000);
                IsComplete = true;
                Invoke(new MethodInvoker(Close));
            }
            catch (Exception ex)
            {
                SetInfo("卸载失败", ex.Message);
                LogUtil.WriteErrLog(ex.Message, ex.ToString());
            }

        }

        /// <summary>
        /// Keeps one row per caption: the first row with the same caption is removed and a new one
        /// is appended, so repeated download updates replace each other and the latest step always
        /// sits at the bottom.
        /// </summary>
        public void SetInfo(string caption, string info)
        {
            // 由安装线程调用：列表只在界面线程上修改
            if (ListInfo.InvokeRequired)
            {
                // Invoke is synchronous, so the worker waits until the row has been changed.
                ListInfo.Invoke(new MethodInvoker(() => SetInfo(caption, info)));
                return;
            }
            try
            {
                ListInfo.BeginUpdate();
                foreach (ListViewItem item in ListInfo.Items)
                {
                    if (item.Text == caption)
                    {
                        ListInfo.Items.Remove(item);
                        break;
                    }
                }
                ListViewItem lvitem = new ListViewItem();
                lvitem.Text = caption;
                lvitem.SubItems.Add(info);
                ListInfo.Items.Add(lvitem);
                ListInfo.EndUpdate();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Both progress methods have empty bodies, so the values passed to them have no visible
        /// effect; progress appears only in the SetInfo text.
        /// </summary>
        public void UpdateProgess(int value)
        {
        }
        public void InitProgess(int maxvalue)
        {
        }
        /// <summary>
        /// The flag stops only a running download; extraction or uninstall work already under way
        /// continues on the worker thread after the form closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsCancel = true;
            this.Close();
        }
    }
}

/*
 * Hosts one extended web browser that fills the control, routes page pop-ups and wires page links
 * to launcher actions. When a page finishes loading, anchors with an instdata attribute get the
 * install handler and anchors with download-title get the tool and utility handler, so these links
 * only act once DocumentCompleted has run for their page. Pop-ups for the home site open in a new
 * in-app browser from the main form's window manager, while other pop-ups go to the system browser
 * or are dropped. Finishing a page whose address contains the sign-out handler path sends the
 * browser back to the home URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SelveRel.AssistFoundation.ExtendedWebBrowser2;
using PriraRo.Web.AppControls;
using PriraRo.Web.UI;
using PriraRo.Web.Vo;
using PriraRo.Web.Utils;

namespace PriraRo.Web.Controls
{
    /// <summary>
    /// Provides a convient placeholder for instance WebBrowser Panel.
    /// </summary>
    public class BrowserControl : UserControl
    {
        #region Instance Fileds

        /// <summary>
        /// Created once in the constructor and shared by Navigate, the pop-up handler and the link
        /// wiring; MyInfo reaches it through the WebBrowser property to run page scripts.
        /// </summary>
        private ExtendedWebBrowser _browser;
        private IContainer components;
        private Panel containerPanel;

        #endregion

        #region Instance Constructors

        /// <summary>
        /// Create a instance BrowserControl that hosts an extended browser.
        /// </summary>
        public BrowserControl()
        {
            // Must run first: it creates containerPanel, which the browser is added to below.
            InitializeComponent();

            _browser = new ExtendedWebBrowser();
            // Keeps page script errors from showing error dialogs.
            _browser.ScriptErrorsSuppressed = true;
            _browser.Dock = DockStyle.Fill;
            _browser.DocumentCompleted += WebBrowser_DocumentCompleted;
            // Raised when a page asks for a new window; the handler either redirects it, hands it
            // to the system browser or cancels it.
            _browser.StartNewWindow += _browser_StartNewWindow;
            containerPanel.Controls.Add(_browser);
        }

        /// <summary>
        /// 打开新窗口
        /// </summary>
        private void _browser_StartNewWindow(object sender, BrowserExtendedNavigatingEventArgs e)
        {
            // The sender is the browser itself; if no FormMain is found up its parent chain, the
            // request is left as it is, neither redirected nor cancelled.
            FormMain mainForm = GetMainFormFromControl(sender as Control);
            if (mainForm == null) return;

            bool isOpenNewWindow = (e.NavigationContext == UrlContext.None || (e.NavigationContext & UrlContext.OverrideKey) == UrlContext.OverrideKey);
            isOpenNewWindow = true;
            // With the flag set to true just above, only a bare javascript:; target or a URL
            // containing the digit string 1251125996 is cancelled here; every other pop-up reaches
            // the routing below.
            if (e.Url.AbsoluteUri.Equals("javascript:;", StringComparison.InvariantCultureIgnoreCase))
            {
                isOpenNewWindow = false;
            }
            else if (e.Url.AbsoluteUri.Contains("1251125996"))
            {
                isOpenNewWindow = false;
            }

            if (isOpenNewWindow)
            {
                // Home-site pop-ups stay in the app: a new browser is created by the window
                // manager and its Application object is handed back as AutomationObject, so the
                // pop-up loads there; home-site HTML dialogs are neither redirected nor cancelled.
                if (e.Url.AbsoluteUri.Contains(GlobalData.HomeUrl))
                {
                    if ((e.NavigationContext & UrlContext.HtmlDialog) != UrlContext.HtmlDialog)
                    {
                        ExtendedWebBrowser _newBrowser = mainForm.WindowManager.New(false);
                        e.AutomationObject = _newBrowser.Application;
                    }
                }
                else
                {
                    // Only http and https addresses are handed to the system default browser; the
                    // in-app pop-up is cancelled in every case, so other schemes open nowhere.
                    if (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps)
                    {
                        System.Diagnostics.Process.Start(e.Url.AbsoluteUri);
                    }
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets the value of the ExtendedWebBrowser Host.
        /// </summary>
        internal ExtendedWebBrowser WebBrowser
        {
            get { return _browser; }
        }

        /// <summary>
        /// Gets or sets the relative uri of the information resource to be loaded into browser.
        /// </summary>
        public Uri Url { get; set; }
        #endregion

        #region Instance Methods

        /// <summary>
        /// Show the content from the given url specified by parameter of url.
        /// </summary>
        /// <param name="url">A Uri of the resource to load into browser.</param>

        public void Navigate(string url)
        {
            // new Uri throws UriFormatException for a relative or malformed string, so url must be
            // absolute; setting Url alone never navigates.
            Url = new Uri(url);
            WebBrowser.Navigate(Url);
        }


        private static FormMain GetMainFormFromControl(Control control)
        {
            // Walks from the given control up through each Parent until a FormMain is found.
            for (; control != null; control = control.Parent)
            {
                FormMain mainForm = control as FormMain;

                if (mainForm != null) return mainForm;
            }

            // Reached only after the loop has run control down to null, so this returns null.
            return control as FormMain;
        }


        #endregion Instance Methods

        #region

        private void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs after every completed load; an anchor carrying both attributes gets both
            // handlers, and each handler is removed before it is added so a repeated completion
            // does not subscribe it twice.
            foreach (HtmlElement hrf in WebBrowser.Document.GetElementsByTagName("a"))
            {
                if (hrf != null)
                {
                    string instdata = hrf.GetAttribute("instdata");
                    string downloadtitle = hrf.GetAttribute("download-title");
                    if (!string.IsNullOrEmpty(instdata))
                    {
                        hrf.Click -= Href_Click;
                        hrf.Click += Href_Click;
                    }
                    if (!string.IsNullOrEmpty(downloadtitle))
                    {
                        hrf.Click -= DownloadHref_Click;
                        hrf.Click += DownloadHref_Click;
                    }
                }
            }
            string url = e.Url.AbsoluteUri;
            // After the sign-out handler page finishes loading, the browser is sent back to the
            // home URL.
            if (!string.IsNullOrEmpty(url) && url.Contains("wemini/SignOut.ashx"))
            {
                this.Navigate(GlobalData.HomeUrl);
            }
        }

        /// <summary>
        /// 安装软件
        /// </summary>
        private void Href_Click(object sender, HtmlElementEventArgs e)
        {
            // Installing needs a signed-in user; otherwise only a warning is shown.
            if (!GlobalData.IsLogon)
            {
                UserTools.MsgBoxWarn("请先登录，然后再进行此操作！");
                return;
            }
            // The game ID comes from the same instdata attribute that got this handler attached,
            // so it is not empty here.
            string gameID = (sender as HtmlElement).GetAttribute("instdata");
            GameSetupInfo info = UserTools.GetGameSetupInfo(gameID);
            if (!string.IsNullOrEmpty(gameID))
            {
                // Names whose first character is M go through the modal FormProgress install
                // dialog; all others are added to the desktop list instead.
                if (info.GameName.Substring(0, 1) == "M")
                {
                    if (UserTools.MsgBoxQuestion($"确定要安装【{info.GameName}】【{info.VerName}】吗？") == DialogResult.Yes)
                    {
                        FormProgress f = new FormProgress(info);
                        f.ShowDialog();
                        f.Dispose();
                    }
                }
                else
                {
                    if (UserTools.MsgBoxQuestion($"确定安装游戏【{info.GameName}】吗？") == DialogResult.Yes)
                    {
                        //插入游戏记录，通知桌面刷新。
                        this.Invoke(new MethodInvoker(() => {
                            //重复 不累加
                            if (GlobalData.MyGames.Find(n => n.GameName == info.GameName) == null)
                            {
                                GlobalData.MyGames.Add(info);
                            }
                            // The whole MyGames list is written out on every confirmed install,
                            // even when the name was already present.
                            UserTools.WriteMyGame(GlobalData.MyGames);
                            //生成桌面图标
                            List<GameSetupInfo> data = new List<GameSetupInfo>();
                            data.Add(info);
                            // The main form builds a desktop item from a one-element list; a null
                            // result means no item was made and nothing further happens.
                            GameItem _item = FormMain.Instance.CreateMyAssistItem(data);

                            //刷新
                            if (_item != null)
                            {
                                // A synthetic single left-button press at (0, 0) is fed to the
                                // main form's own mouse-down handler for the new item.
                                FormMain.Instance.MyItem_MouseDown(_item, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                            }
                        }));
                    }
                }
            }
        }

        

        /// <summary>
        /// 下载软件
        /// </summary>
        private void DownloadHref_Click(object sender, HtmlElementEventArgs e)
        {
            // Checks run in order and the first matching title fragment wins, so a title holding
            // two keywords takes the earlier branch; href is used only by the final download
            // branch.
            HtmlElement btn = sender as HtmlElement;
            string softTitle = btn.GetAttribute("download-title");
            string softUri = btn.GetAttribute("href");
            if (softTitle.Contains("控制面板"))
            {
                SelveRel.Utils.Win32API.ShellExecute(IntPtr.Zero, "open", "rundll32.exe", "shell32.dll,Control_RunDLL", null, SelveRel.Utils.ShowCommands.SW_SHOW);
            }
            else if (softTitle.Contains("添加删除程序"))
            {
                System.Diagnostics.Process.Start("appwiz.cpl");
            }
            else if (softTitle.Contains("Flash目录"))
            {
                System.Diagnostics.Process.Start(@"C:\Windows\System32\Macromed\Flash");
            }
            else if (softTitle.Contains("清理Flash缓存"))
            {
                // The script is looked up in the BoxFile folder under the application's startup
                // directory.
                System.Diagnostics.Process.Start(Path.Combine(Path.Combine(Application.StartupPath, "BoxFile"), "ClearFlash.cmd"));
            }
            else if (softTitle.Contains("清理IE缓存"))
            {
                SelveRel.Utils.Win32API.ShellExecute(IntPtr.Zero, "open", "rundll32.exe", " InetCpl.cpl,ClearMyTracksByProcess 255", "", SelveRel.Utils.ShowCommands.SW_NORMAL);
            }
            else if (softTitle.Contains("copymyurl"))
            {
                // Copies the user's page address, built from the home URL, then the current user's
                // WXOpenID followed by .html?ac=1.
                Clipboard.SetDataObject($"{GlobalData.HomeUrl}/{GlobalData.CurrentUser.WXOpenID }.html?ac=1");
            }
            else
            {
                // Any title without a known keyword opens the modal download dialog with the title
                // and the link's href.
                FormDownload f = new FormDownload(softTitle, softUri);
                f.ShowDialog();
                f.Dispose();
            }
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the layout of containerPanel and of this control from the class's resource file;
        /// the browser is added to containerPanel later in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BrowserControl));
            this.containerPanel = new Panel();
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            resources.ApplyResources(this.containerPanel, "containerPanel");
            this.containerPanel.Name = "containerPanel";
            // 
            // BrowserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.containerPanel);
            this.Name = "BrowserControl";
            this.ResumeLayout(false);
        }
    }
}

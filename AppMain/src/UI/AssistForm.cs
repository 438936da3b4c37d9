/*
 * Hosts the game page in this docked tab, using either an embedded IE browser control or a browser
 * created through a separately loaded factory assembly. OpenGame runs on a worker thread: it looks
 * up the current config's price entry and URL entry in GlobalData, stores the redirect tag in
 * UrlTag and opens the game address. The navigation events then record any address containing that
 * tag as the config's login info. Cookies for the entry's MasterUrl hosts are read and sent to the
 * server by SaveCookies, and written back from GlobalData.CookieString by WebBrowserSetCookie. F6,
 * F7 and F9 are forwarded to the server as typed commands.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using SelveRel.AssistFoundation.ExtendedWebBrowser2;
using SelveRel.DBHelper;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;
using System.Reflection;
using System.Security.Cryptography;
using SelveRel.UI.Docking;
using System.IO;
using AppMain.Assist;

namespace AppMain.UI
{
    public partial class AssistForm : DockContent
    {
        public bool IsRedirectComplete = false;

        private DateTime mytime = DateTime.Now;

        /// <summary>
        /// Redirect marker taken from the URL entry by OpenGame. Both navigation handlers treat any
        /// address containing it as the login address. While it is null or empty, nothing is
        /// recorded.
        /// </summary>
        public string UrlTag { get; set; }

        /// <summary>
        /// Created only by OpenDefault in IE mode. In the other mode it stays null, so members that
        /// dereference it expect IE mode.
        /// </summary>
        public ExtendedWebBrowser webBrowser { get; set; }

        /// <summary>
        /// Cleared by WebBrowser_DocumentCompleted once the control's ReadyState reaches Complete.
        /// </summary>
        public bool loading { get; set; }

        public AssistForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the browser is parented to or added into
            // panelRoot, which the designer creates.
            OpenDefault();
            // Hides the 测试 menu and its test items, and the debug label, from the user.
            HideMenuItem.Visible = false;
            labelDebug.Visible = false;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #region 退出
        /// <summary>
        /// 关闭游戏
        /// </summary>
        private void DisposeMe()
        {
            try
            {
                // assistCenter is disposed before the form itself. Any exception from either call
                // is swallowed, so closing still goes ahead.
                if(GlobalData.assistCenter != null)
                {
                    GlobalData.assistCenter.Dispose();
                }
                Dispose(true);
            }
            catch (Exception)
            {
            }
        }
        #endregion


        #region 关闭游戏
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Runs after the base handler, so a close that a handler cancels leaves the game and
            // the form in use.
            base.OnClosing(e);
            if (!e.Cancel)
            {
                DisposeMe();
            }
        }
        #endregion

        #region BoxClient
        /// <summary>
        /// 通信框架，获取到服务器消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BoxClient_OnRecved(object sender, WebMessage e)
        {
            // Server replies arrive as JSON text in e.Value. Only error replies (negative Code)
            // are acted on, by writing the message to the task log. Null, unparsable or non-error
            // replies are dropped, and parse exceptions are written to the error log.
            if (e == null) return;

            try
            {
                var msg = e.Value.FromJsonTo<ServiceRetData>();
                if (msg == null)
                    return;

                if (msg.Code < 0)//错误消息
                {
                    Tools.WriteTaskLog(msg.Message);
                    return;
                }
            }
            catch (Exception exp)
            {
                LogUtil.WriteErrLog(exp.Message, exp.StackTrace);
            }
        }

        #endregion


        #region 浏览器

        /// <summary>
        /// Dismisses browser prompt dialogs by their window titles, and blocks the calling thread
        /// while doing so. After a 2 s wait, each pass looks for either title and clicks the button
        /// it finds by posting a left-button down and up. The loop repeats while TryFind still sees
        /// either window, so each remaining dialog costs at least another 1 s pass.
        /// </summary>
        public void ClickIEButton()
        {
            #region --
            int hwndPromptDialog = 0;
            int hwndWebBrowserDialog = 0;
            // Gives the dialog time to appear before the first search.
            System.Threading.Thread.Sleep(2000);
            do
            {
                int hwnd = 0;
                hwndPromptDialog = Win32API.FindWindow(null, "Windows Internet Explorer"); //离开此页时会出现此对话框
                System.Threading.Thread.Sleep(1000);
                if (hwndPromptDialog > 0)
                {
                    // The simple form of the dialog has a direct 确定 button child. The newer form
                    // nests its buttons deeper, which the else branch handles.
                    hwnd = Win32API.FindWindowEx(hwndPromptDialog, 0, "Button", "确定");
                    System.Threading.Thread.Sleep(100);
                    if (hwnd > 0)
                    {
                        IntPtr ip = IntPtr.Zero;
                        Win32API.SendMessage((IntPtr)hwnd, Win32API.WM_LBUTTONDOWN, ip, ip); //鼠标左键按下
                        Win32API.SendMessage((IntPtr)hwnd, Win32API.WM_LBUTTONUP, ip, ip); //鼠标左键抬起
                    }
                    else
                    {
                        // Each FindWindowEx call passes the previous match as the child to start
                        // after, so the chain walks siblings. ctrlNotifySink7 is therefore the
                        // seventh CtrlNotifySink under DirectUIHWND. If a lookup returns 0, the
                        // next call starts again from the first child.
                        int hwndE = Win32API.FindWindowEx(hwndPromptDialog, 0, "DirectUIHWND", "");
                        int ctrlNotifySink1 = Win32API.FindWindowEx(hwndE, 0, "CtrlNotifySink", "");
                        int ctrlNotifySink2 = Win32API.FindWindowEx(hwndE, ctrlNotifySink1, "CtrlNotifySink", "");
                        int ctrlNotifySink3 = Win32API.FindWindowEx(hwndE, ctrlNotifySink2, "CtrlNotifySink", "");
                        int ctrlNotifySink4 = Win32API.FindWindowEx(hwndE, ctrlNotifySink3, "CtrlNotifySink", "");
                        int ctrlNotifySink5 = Win32API.FindWindowEx(hwndE, ctrlNotifySink4, "CtrlNotifySink", "");
                        int ctrlNotifySink6 = Win32API.FindWindowEx(hwndE, ctrlNotifySink5, "CtrlNotifySink", "");
                        int ctrlNotifySink7 = Win32API.FindWindowEx(hwndE, ctrlNotifySink6, "CtrlNotifySink", "");
                        hwnd = Win32API.FindWindowEx(ctrlNotifySink7, 0, "Button", "离开此页(&L)");
                        if (hwnd == 0)
                        {
                            // Falls back to the English label, so both Chinese and English dialogs
                            // are handled.
                            hwnd = Win32API.FindWindowEx(ctrlNotifySink7, 0, "Button", "&Leave this page");
                        }
                        System.Threading.Thread.Sleep(100);
                        IntPtr ip = IntPtr.Zero;
                        Win32API.SendMessage((IntPtr)hwnd, Win32API.WM_LBUTTONDOWN, ip, ip); //鼠标左键按下
                        Win32API.SendMessage((IntPtr)hwnd, Win32API.WM_LBUTTONUP, ip, ip); //鼠标左键抬起
                    }
                }
                // A second dialog title is checked on the same pass, independently of the first.
                hwndWebBrowserDialog = Win32API.FindWindow(null, "Web 浏览器"); //离开此页时会出现此对话框
                if (hwndWebBrowserDialog > 0)
                {
                    hwnd = Win32API.FindWindowEx(hwndWebBrowserDialog, 0, "Button", "确定");
                    System.Threading.Thread.Sleep(100);
                    IntPtr ip = IntPtr.Zero;
                    Win32API.SendMessage((IntPtr)hwnd, Win32API.WM_LBUTTONDOWN, ip, ip); //鼠标左键按下
                    Win32API.SendMessage((IntPtr)hwnd, Win32API.WM_LBUTTONUP, ip, ip); //鼠标左键抬起
                }
            }
            while (TryFind()); //存在就循环

            #endregion 
        }

        /// <summary>
        /// Loop condition for ClickIEButton. It returns true while a window with either prompt
        /// title exists, without touching its buttons.
        /// </summary>
        private bool TryFind()
        {
            int hwndPromptDialog = 0;
            int hwndWebBrowserDialog = 0;

            hwndPromptDialog = Win32API.FindWindow(null, "Windows Internet Explorer"); //离开此页时会出现此对话框
            if (hwndPromptDialog != 0)
            {
                return true;
            }

            hwndWebBrowserDialog = Win32API.FindWindow(null, "Web 浏览器"); //离开此页时会出现此对话框
            if (hwndWebBrowserDialog != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Recursive sibling search under parentHwd. It checks each CtrlNotifySink after nextHwd
        /// for a leave-page button in either language and returns the first button found. For
        /// example, called with nextHwd 0, it tries the first sink, then recurses with that sink as
        /// the start point. It returns 0 once no more sinks remain.
        /// </summary>
        private int getButtonHandleLKCY(int parentHwd, int nextHwd)
        {

            var re = Win32API.FindWindowEx(parentHwd, nextHwd, "CtrlNotifySink", "");
            if (re != 0)
            {
                int hwnd = Win32API.FindWindowEx(re, 0, "Button", "离开此页(&L)");
                if (hwnd == 0)
                {
                    hwnd = Win32API.FindWindowEx(re, 0, "Button", "&Leave this page");
                }
                if (hwnd != 0)
                {
                    return hwnd;
                }
                else
                {
                    return getButtonHandleLKCY(parentHwd, re);
                }
            }
            return 0;

        }

        /// <summary>
        /// Same sibling walk as getButtonHandleLKCY, but it looks for the stay-on-page button and
        /// only by its Chinese label.
        /// </summary>
        private int getButtonHandleLZCY(int parentHwd, int nextHwd)
        {

            var re = Win32API.FindWindowEx(parentHwd, nextHwd, "CtrlNotifySink", "");
            if (re != 0)
            {
                int hwnd = Win32API.FindWindowEx(re, 0, "Button", "留在此页(&S)");
                if (hwnd != 0)
                {
                    return hwnd;
                }
                else
                {
                    return getButtonHandleLZCY(parentHwd, re);
                }
            }
            return 0;
        }

        /// <summary>
        /// In IE mode, creates the browser control, fills the panel with it, hooks the navigation,
        /// new-window and key events, and hides script errors. Otherwise it loads the factory
        /// assembly and creates the browser through reflection. If that assembly is not found,
        /// CefFactory stays null and the cef* methods only log.
        /// </summary>
        public void OpenDefault()
        {
            if (GlobalData.OpenInfo.UseIE)
            {
                webBrowser = new ExtendedWebBrowser();
                webBrowser.Parent = this.panelRoot;
                webBrowser.Dock = DockStyle.Fill;
                webBrowser.BringToFront();
                webBrowser.StartNewWindow += WebBrowser_StartNewWindow;
                webBrowser.StartNavigate += WebBrowser_StartNavigate;
                webBrowser.DocumentCompleted += WebBrowser_DocumentCompleted;
                webBrowser.PreviewKeyDown += WebBrowser_PreviewKeyDown;
                webBrowser.ScriptErrorsSuppressed = true;
                // Reading Handle forces the control's native window to exist, so assistCenter
                // receives a valid window handle right away.
                GlobalData.assistCenter.WebBrowerHandle = webBrowser.Handle;
            }
            else
            {
                Assembly assembly = AssemblyUtils.GetCefFactory();
                if (assembly != null)
                {
                    // Takes the first exported type as the factory, so the factory assembly must
                    // list that type first.
                    CefFactory = assembly.GetExportedTypes()[0];
                    // Invoked with a null target, so CreateWebBrowser must be a static method. Its
                    // result is then treated as a Control.
                    cefBrowser = CefFactory.InvokeMember("CreateWebBrowser",
                        BindingFlags.InvokeMethod, null, null, new object[0]);

                    panelRoot.Controls.Add(cefBrowser as Control);
                }
            }
        }
        #region Cef浏览器操作
        private object cefBrowser { get; set; }
        private Type CefFactory { get; set; }
        /// <summary>
        /// Forwards the URL to the factory's static LoadUrl. No browser instance is passed, and the
        /// call is skipped with a log entry when no factory was loaded.
        /// </summary>
        public void cefLoadUrl(string url)
        {
            if (CefFactory == null)
            {
                Tools.WriteErrLog("BrowserFactory=null", "");
                return;
            }
            CefFactory.InvokeMember("LoadUrl", BindingFlags.InvokeMethod, null, null, new object[] { url });
        }
        /// <summary>
        /// Forwards client coordinates x and y to the factory's static MouseClick, with the same
        /// null-factory guard.
        /// </summary>
        public void cefMouseClick(int x, int y)
        {
            if (CefFactory == null)
            {
                Tools.WriteErrLog("BrowserFactory=null", "");
                return;
            }
            CefFactory.InvokeMember("MouseClick", BindingFlags.InvokeMethod, null, null, new object[] { x, y });
        }

        /// <summary>
        /// Forwards a key value to the factory's static KeyDown, with the same null-factory guard.
        /// </summary>
        public void cefKeyDown(int keyValue)
        {
            if (CefFactory == null)
            {
                Tools.WriteErrLog("BrowserFactory=null", "");
                return;
            }
            CefFactory.InvokeMember("KeyDown", BindingFlags.InvokeMethod, null, null, new object[] { keyValue });
       } 
        #endregion


        #region 网站导航
        /// <summary>
        /// Checks the address before the page loads. WebBrowser_DocumentCompleted checks it again
        /// after the load, so a matching URL can reach CreateLoginInfo twice. Each call saves the
        /// config.
        /// </summary>
        private void WebBrowser_StartNavigate(object sender, BrowserExtendedNavigatingEventArgs e)
        {
            if (e.Url == null)
                return;
            
            String url = e.Url.AbsoluteUri;
            if (!string.IsNullOrEmpty(UrlTag) && url.Contains(UrlTag) 
                )
            {
                CreateLoginInfo(url);
                
            }
        }

        private void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                var url = e.Url.ToStringByCheck();

                // Frames also raise DocumentCompleted, so loading is cleared only once the whole
                // document reports Complete.
                if (webBrowser.ReadyState == WebBrowserReadyState.Complete)
                    loading = false;

                // Without a loaded config there is nothing to attach login info to.
                if (GlobalData.assistCenter.MyConfig == null)
                    return;

                if (!string.IsNullOrEmpty(UrlTag) && url.Contains(UrlTag))
                {
                    CreateLoginInfo(url);
                }
            }
            catch (Exception exp)
            {
                Tools.WriteErrLog("打开游戏错误", exp.ToString());
            }  
        }

        /// <summary>
        /// Decides where a pop-up opens. A null URL is cancelled. about:blank opens in a new
        /// FormUrl window unless NavigationContext has HtmlDialog set. Any other URL opens in FormUrl
        /// only when a Flash window handle is found. Otherwise the pop-up is cancelled and the URL
        /// is loaded in this tab instead.
        /// </summary>
        private void WebBrowser_StartNewWindow(object sender, BrowserExtendedNavigatingEventArgs e)
        {

            if (e.Url == null)
            {
                e.Cancel = true;
                return;
            }
            if (e.Url.AbsoluteUri == "about:blank")
            {
                if ((e.NavigationContext & UrlContext.HtmlDialog) != UrlContext.HtmlDialog)
                {
                    FormUrl newForm = new FormUrl();
                    ExtendedWebBrowser browser = newForm.New();
                    // Hands the new browser's automation object to the pending navigation, so the
                    // pop-up's content loads in FormUrl's browser.
                    e.AutomationObject = browser.Application;
                    newForm.Show();
                }
            }
            else
            {
                GetFlashHandle gf = new GetFlashHandle();
                // Get stores its result in the static GetFlashHandle.FlashHwnd, which is read
                // right after and copied into assistCenter.
                gf.Get(webBrowser.Handle);

                GlobalData.assistCenter.FlashHwnd = GetFlashHandle.FlashHwnd;

                if (GlobalData.assistCenter.FlashHwnd != IntPtr.Zero)
                {
                    FormUrl newForm = new FormUrl();
                    ExtendedWebBrowser browser = newForm.New();
                    e.AutomationObject = browser.Application;
                    newForm.Show();
                }
                else
                {
                    e.Cancel = true;
                    webBrowser.Navigate(e.Url);
                }
            }
        }
        #endregion

        /// <summary>
        /// 点击开始游戏
        /// </summary>
        public void OpenGame()
        {
            // All lookups run on a separate thread; its status updates and browser calls go
            // through the UI thread. Any exception is logged, not raised.
            Thread thd = new Thread(new ThreadStart(delegate()
            {
                try
                {
                    if(GlobalData.assistCenter.MyConfig == null)
                    {
                        StatusInfo("获取游戏配置失败，请关闭重试或联系管理员解决");
                        return;
                    }
                    // Picks the price entry whose ID equals the config's FunctionVer. If none
                    // matches, CurrentPrices is null.
                    GlobalData.assistCenter.CurrentPrices = GlobalData.AssistPrices.Find(n => n.ID == GlobalData.assistCenter.MyConfig.FunctionVer);
                    

                    StatusInfo("获取游戏配置-完成，正在打开游戏...");

                    GlobalData.assistCenter.UrlInfo = 
                        GlobalData.GameUrlList.Find(n => n.Name == GlobalData.assistCenter.MyConfig.UrlName);

                    // When no URL entry has the config's UrlName, the game is not opened and the
                    // task log records it.
                    if(GlobalData.assistCenter.UrlInfo == null)
                    {
                        Tools.WriteTaskLog("检测URL", "非法URL,辅助不能正常运行");
                        return;
                    }
                    GlobalData.assistCenter.MyConfig.GameUrl = GlobalData.assistCenter.UrlInfo.Url;
                    // UrlTag must be set before Navigate, so the navigation events can match the
                    // redirect when it arrives.
                    UrlTag = GlobalData.assistCenter.UrlInfo.RedirectTag;
                    if (GlobalData.OpenInfo.UseIE)
                    {
                        Invoke(new MethodInvoker(() => webBrowser.Navigate(GlobalData.assistCenter.MyConfig.GameUrl)));
                    }

                    Invoke(new MethodInvoker(() => GameLogin.Login(GlobalData.assistCenter)));
                }
                catch (Exception exp)
                {
                    Tools.WriteErrLog(exp.Message, exp.ToString());
                }
            }));
            thd.Start();
        } 
        #endregion

        #region 设置配置

        #region 设置配置-用户退出
        /// <summary>
        /// Asks the main form to show the config form for the current assistCenter.
        /// </summary>
        private void 设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
           MainForm.Instance.RefreshConfigForm(GlobalData.assistCenter); 
        }
        #endregion 


        #endregion


        #region 热键操作

        /// <summary>
        /// Maps three function keys to one server command, 17001, sent with the user name and a
        /// type value. For example, F6 sends type "2". Any other key sends nothing.
        /// </summary>
        public void ProcessKeyDown(int KeyCode)
        {
            if (KeyCode == (int)Keys.F7)
            {
                IList<KeyValuePair<string, string>> KeyData = new List<KeyValuePair<string, string>>();
                KeyValuePair<string, string> user = new KeyValuePair<string, string>("UserName", GlobalData.MUser.UserName);
                KeyData.Add(user);
                KeyValuePair<string, string> type = new KeyValuePair<string, string>("type", "1");
                KeyData.Add(type);
                MainForm.Instance.BoxSend(17001, KeyData);
            }

            if (KeyCode == (int)Keys.F6)
            {
                IList<KeyValuePair<string, string>> KeyData = new List<KeyValuePair<string, string>>();
                KeyValuePair<string, string> user = new KeyValuePair<string, string>("UserName", GlobalData.MUser.UserName);
                KeyData.Add(user);
                KeyValuePair<string, string> type = new KeyValuePair<string, string>("type", "2");
                KeyData.Add(type);
                MainForm.Instance.BoxSend(17001, KeyData);
            }

            if (KeyCode == (int)Keys.F9)
            {
                IList<KeyValuePair<string, string>> KeyData = new List<KeyValuePair<string, string>>();
                KeyValuePair<string, string> user = new KeyValuePair<string, string>("UserName", GlobalData.MUser.UserName);
                KeyData.Add(user);
                KeyValuePair<string, string> type = new KeyValuePair<string, string>("type", "3");
                KeyData.Add(type);
                MainForm.Instance.BoxSend(17001, KeyData);
            }
        }

        /// <summary>
        /// Forwards every key pressed in the IE browser to ProcessKeyDown.
        /// </summary>
        private void WebBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ProcessKeyDown(e.KeyValue);
        }
        #endregion

        #region 游戏
        /// <summary>
        /// 更新当前状态
        /// </summary>
        public void StatusInfo(string info)
        {
            // Called from OpenGame's worker thread as well as from UI handlers; the label is
            // changed on the UI thread.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => StatusInfo(info)));
                return;
            }
            labelInfo.Text = info;
        }

        /// <summary>
        /// 调试数据
        /// </summary>
        /// <param name="info"></param>
        public void DebugInfo(string info)
        {
            labelDebug.Text = info;
        }

        private void 测试1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Win32API.FindWindow("Internet Explorer_Server", "").ToString());
            MessageBox.Show(webBrowser.Handle.ToString());
        }

        private void 测试2ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Win32API.FindWindow("MacromediaFlashPlayerActiveX", "").ToString());
        }

        private void 测试3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HttpUtility.UrlDecode("WMainLoader.swf?encparam=username%3D10000001%26time%3D1537637138%26flag%3DYOUR_FLAG%26cm%3D1%26servername%3D%E5%A4%A7%E6%98%8E%E5%BE%81%E9%80%94%26serveraddr%3Ds1.game.example%26serverport%3D8008%26newer%3D0%26loaditems%3D%26args%3D");
        }

        private void 隐藏ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.Instance.MyHide();
        }

        private void 保存登录信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveCookies();
        }

        /// <summary>
        /// Reads the cookies for the current URL entry's MasterUrl and sends them to the server
        /// with the config Index as command 10036. In IE mode, a semicolon list of hosts gives one
        /// cookie string per host, joined with '|'. For example, "a.example;b.example" gives
        /// "c1|c2". In the other mode, cookies are read from the Cookies file under BrowserPath.
        /// </summary>
        public void SaveCookies()
        {
            // Without a loaded config there is no URL entry to read cookies for.
            if (GlobalData.assistCenter.MyConfig == null)
                return;

            if (GlobalData.OpenInfo.UseIE)
            {
                StringBuilder sb = new StringBuilder();

                var currentUrlInfo = GlobalData.GameUrlList.Find(
                    n => n.Name == GlobalData.assistCenter.MyConfig.UrlName);

                var url = currentUrlInfo.MasterUrl;
                if (url.Contains(";"))
                {
                    var urls = url.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    if (urls.Length == 0)
                        return;

                    
                    for(int index=0;index<urls.Length;index ++)
                    {
                         sb.Append(SelveRel.Utils.Extensions.GetCookies("http://" + urls[index]));
                        sb.Append("|");
                    }

                    // Drops the '|' added after the last host. An empty cookie string for one host
                    // leaves an empty segment in its place, such as "c1||c3".
                    GlobalData.CookieString =
                        sb.Remove(sb.Length - 1, 1).ToString();
                }
                else
                {
                    GlobalData.CookieString = SelveRel.Utils.Extensions.GetCookies("http://" + url);
                }
            }
            else
            {
                var currentUrlInfo = GlobalData.GameUrlList.Find(
                    n => n.Name == GlobalData.assistCenter.MyConfig.UrlName);

                var url = currentUrlInfo.MasterUrl;

                url = url.Substring(4, url.Length - 4);
                GlobalData.CookieString = new CookieHelp(System.IO.Path.Combine(GlobalData.BrowserPath, @"cookie\Cookies")).GetCookies(url);
            }
            // Empty cookies are not sent, and the status then says that nothing was saved.
            if (!string.IsNullOrEmpty(GlobalData.CookieString))
            {

                IList<string> values = new List<string>();
                values.Add(GlobalData.assistCenter.MyConfig.Index);
                values.Add(GlobalData.CookieString);
                MainForm.Instance.BoxSend(10036, values);
                StatusInfo("登录信息保存成功!");
            }
            else
            {
                StatusInfo("没有读取到登录信息，未保存!");
            }
        }

        /// <summary>
        /// Clears the browser session, then writes GlobalData.CookieString back to the MasterUrl
        /// hosts. In the multi-host case, segment i goes to host i. Nothing is written unless the
        /// number of '|' segments equals the number of hosts.
        /// </summary>
        public void WebBrowserSetCookie()
        {
            ClearCookie();
            var currentUrlInfo = GlobalData.GameUrlList.Find(
                   n => n.Name == GlobalData.assistCenter.MyConfig.UrlName);

            var url = currentUrlInfo.MasterUrl;

            if (url.Contains(";"))
            {
                var urls = url.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                if (urls.Length == 0)
                    return;

                var cookies = GlobalData.CookieString.Split(new[] { '|' });

                if (cookies.Length != urls.Length)
                    return;

                for (int index = 0; index < urls.Length; index++)
                {
                    if (cookies.Length > index)
                    {
                        WebBrowserSetCookie(urls[index], cookies[index]);
                    }
                }
            }
            else
            {
                WebBrowserSetCookie(url, GlobalData.CookieString);
            }
        }

        /// <summary>
        /// Parses a "name=value; name2=value2" string and writes each pair as a cookie for
        /// musterUrl. A part is split at its first '=', so a value may itself contain '='; a part
        /// without '=' is skipped. A later name replaces an earlier one, ignoring case.
        /// </summary>
        public void WebBrowserSetCookie(string musterUrl, string cookie)
        {
            int DWFLAGS = 8192; //Cookie有效期
            string host = "http://" + musterUrl;

            List<System.Net.Cookie> list = new List<System.Net.Cookie>();
            foreach (string cs in cookie.Split(new[] { ';' }))
            {
                string[] kv = cs.Split(new[] { '=' }, 2);
                if (kv.Length == 2)
                {
                    System.Net.Cookie newCookie = new System.Net.Cookie(kv[0].Trim(), kv[1].Trim(), "/", musterUrl);
                    var oldCookie = list.Find(n => n.Name.Equals(newCookie.Name, StringComparison.CurrentCultureIgnoreCase));
                    if (oldCookie != null)
                    {
                        list.Remove(oldCookie);
                    }
                    list.Add(newCookie);
                }
            }
            foreach (System.Net.Cookie ck in list)
            {
                // The fixed far expiry date makes the cookie persistent rather than session-only.
                string value = string.Format("{0}; path=/; expires=Sun, 18-Jan-2038 00:00:00 GMT; domain={1}", ck.Value, musterUrl);
                // If the plain call fails, it retries with the httponly attribute through the Ex
                // call.
                if (!Win32API.InternetSetCookie(host, ck.Name, value))
                {
                    value = value + "; httponly";
                    Win32API.InternetSetCookieEx(host, ck.Name, value, DWFLAGS, 0);
                }
            }
        }
        /// <summary>
        /// Stores the full matching URL as the config's loginInfo and saves the config right away.
        /// Exceptions are logged rather than raised.
        /// </summary>
        public void CreateLoginInfo(string url)
        {
            try
            {
                //判断是否有redirect: 在这个返回里了..就是登陆成功
                if (GlobalData.assistCenter.MyConfig == null)
                    return;

                //正常记录登录信息
                if (!string.IsNullOrEmpty(UrlTag) && url.Contains(UrlTag))
                {
                    GlobalData.assistCenter.MyConfig.loginInfo = url;
                    GlobalData.assistCenter.utils.SaveConfig();
                }
            }
            catch (Exception exp)
            {
                Tools.WriteErrLog("CreateLoginInfo出错", exp.ToString());
            }
        }

        /// <summary>
        /// Called first by WebBrowserSetCookie, so restored cookies start from a fresh session.
        /// </summary>
        public static void ClearCookie()
        {
            //重置浏览器内核cookie
            Win32API.InternetSetOption(IntPtr.Zero, 42, System.IntPtr.Zero, 0);
        }

        #endregion 


        #region 清除登录信息
        /// <summary>
        /// After a Yes, and while a config is loaded, empties the saved login info, saves the config
        /// and opens the configured game address again in the browser of either mode.
        /// </summary>
        private void 清除登录信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要清除当前配置的登录信息吗？", "M微信玩游戏", MessageBoxButtons.YesNo)
                == DialogResult.Yes)
            {
                if (GlobalData.assistCenter.MyConfig != null)
                {
                    GlobalData.assistCenter.MyConfig.loginInfo = String.Empty;
                    GlobalData.assistCenter.utils.SaveConfig();
                    StatusInfo("登录信息清除成功!");
                    if (GlobalData.OpenInfo.UseIE)
                    {
                        webBrowser.Navigate(GlobalData.assistCenter.MyConfig.GameUrl);
                    }
                    else
                    {
                        cefLoadUrl(GlobalData.assistCenter.MyConfig.GameUrl);
                    }
                }
            }
        }

        #endregion 
    }
}

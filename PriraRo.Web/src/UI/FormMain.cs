/*
 * Runs the launcher's main window. The constructor loads the shared GlobalData state, puts a web
 * view in the home tab and starts MainAntiInter, and OnLoad can trigger a deferred Login. After
 * login, server replies go through CreateMyAssistItem, which fills panelGame with one GameItem per
 * installed tool. A left click on an item opens a tab holding a GameList control, adds that
 * control to Monitor.Instance.AssistRuns and starts the monitor if it is idle. Running tool
 * processes report back through WM_COPYDATA. DefWndProc matches each report to a run by game name
 * and writes it to that run's local database through DBHelp. Closing, removing or logging out
 * undoes these steps: it kills processes and removes runs, tabs and buttons.
 */
using PriraRo.Web.Common;
using PriraRo.Web.AppControls;
using PriraRo.Web.Controls;
using PriraRo.Web.Utils;
using PriraRo.Web.Vo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SelveRel.DBHelper;
using SelveRel.Interface;
using MetroFramework.Controls;
using SelveRel.Interface.Default;
using SelveRel.Utils;
using SelveRel.Utils.Const;
using PriraRo.Web.Calc;
using Monitor = PriraRo.Web.Utils.Monitor;

namespace PriraRo.Web.UI
{
    public class FormMain : ShadowMainForm
    {
        #region 静态属性
        /// <summary>
        /// Never assigned inside this class; whatever sets it must do so before other code reads
        /// it.
        /// </summary>
        public static FormMain Instance { get; set; }

        /// <summary>
        /// 代理编码
        /// </summary>
        public string AgentCode
        {
            get { return _AgentCode; }
            set { _AgentCode = value; }
        }

        /// <summary>
        /// 盒子主名称【唯一编码】
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        #endregion

        #region 私有属性
        /// <summary>
        /// Default values returned by AgentCode and UserName until a caller sets them.
        /// </summary>
        private string _AgentCode = "1002";
        private string _UserName = "boxuser01";
        /// <summary>
        /// The game button the user last pressed, or the one matching the selected tab.
        /// MyItem_MouseDown and MTab_SelectedIndexChanged set it, SelectShow and MyMenu_Click read
        /// it, and MyMenu_Click sets it back to null after each menu action. SelectShow
        /// dereferences it, so it must be set before SelectShow is called.
        /// </summary>
        private GameItem currMyAssist;
        #endregion

        #region 可访问属性

        public FormLogin m_FormLogin { get; set; }

        public PriraRo.Web.Controls.Home home { get; set; }
        public MyInfo myInfo { get; set; }

        /// <summary>
        /// Null until Login builds the messages tab and null again after UnLogin. MenuButton_Click
        /// uses that null to decide whether the messages button does anything.
        /// </summary>
        private MetroTabPage pageMyInfo { get; set; }



        /// <summary>
        /// Built around MTab in the constructor; btnCloseTabPage_Click calls its Close.
        /// </summary>
        public WindowManager WindowManager { get; set; }

        public FormConfig m_FormConfig { get; set; }

        public FormMGameConfig m_FormMGameConfig { get; set; }

        public FormUserChild m_FormUserChild { get; set; }
        #endregion

        #region 构造函数
        public FormMain()
        {
            InitializeComponent();
            // Reads the window class style and ORs in CS_DropSHADOW, keeping the existing bits, so
            // the borderless window is drawn with a drop shadow. The setting is made on the window
            // class, not on this one window.
            FormMain.SetClassLong(Handle, GCL_STYLE, GetClassLong(Handle, GCL_STYLE) | CS_DropSHADOW);
            // Only buttonExsit_Click sets this back to false, just before the process ends.
            NoClose = true;
            // Starts the game list empty; buttons appear only through CreateMyAssistItem.
            panelGame.Controls.Clear();
            labCaption.Text = string.Format("M微玩盒子 V{0}", Application.ProductVersion);
            labInfo.Text = string.Empty;
            UserAgentHelper.AppendUserAgent("mgame00");
            // These four loads must come before anything that reads GlobalData. OnLoad builds URLs
            // from BoxName, and SetServerName at the end of this constructor reads
            // localUser.Server.
            GlobalData.BoxName = GlobalData.ReadBoxName();
            GlobalData.localUser = UserTools.ReadUserConfigInfo();
            GlobalData.boxConfig = UserTools.ReadBoxConfig();
            GlobalData.MyGames = UserTools.ReadMyGame();
            // Overridden by the later assignment of 35, which is the logged-out position UnLogin
            // also uses; Login moves the button to 15.
            btnLogin.Top = 25;
            btnLogin.Text = "请点击登录";
            // Limits a maximized window to the primary screen's working area, which leaves out the
            // taskbar.
            MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
            // 移动窗口绑定事件
            panelLeft.MouseMove += new MouseEventHandler(ControlMouseMove);
            // The orange selection bar starts beside the home button.
            panelSelect.Top = btnHome.Top;
            panelSelect.Height = btnHome.Height;
            //事件
            btnHome.Click += MenuButton_Click;
            btnTools.Click += MenuButton_Click;
            btnSetting.Click += MenuButton_Click;
            buttonInfo.Click += MenuButton_Click;
            //
            btnLogin.Top = 35;
            // The balance caption and value stay hidden until a login succeeds.
            labelYECaption.Visible = false;
            labelYE.Visible = false;
            //
            WindowManager = new WindowManager(MTab);
            // Web view that fills the fixed home tab. Menu actions reload it with different URLs.
            home = new PriraRo.Web.Controls.Home()
            {
                Parent = pageHome,
                Dock = DockStyle.Fill,
            };

            //启动监测线程
            MainAntiInter.Instance.StartTask();

            // Runs last because it needs GlobalData.localUser, which was loaded above.
            SetServerName();
        }

        /// <summary>
        /// Turns the stored server code into a city label. A null or unknown code falls to the
        /// default branch and shows 北京 (a switch on a null string takes the default branch); for
        /// example "CS" shows 专用 and "XA" shows 西安.
        /// </summary>
        public void SetServerName()
        {
            switch (GlobalData.localUser.Server)
            {
                case "BJ":
                    labelServer.Text = "北京";
                    break;
                case "SH":
                    labelServer.Text = "上海";
                    break;
                case "GZ":
                    labelServer.Text = "广州";
                    break;
                case "CD":
                    labelServer.Text = "成都";
                    break;
                case "XA":
                    labelServer.Text = "西安";
                    break;
                case "HZ":
                    labelServer.Text = "杭州";
                    break;
                case "NJ":
                    labelServer.Text = "南京";
                    break;
                case "WH":
                    labelServer.Text = "武汉";
                    break;
                case "CQ":
                    labelServer.Text = "重庆";
                    break;
                case "CS":
                    labelServer.Text = "专用";
                    break;
                default:
                    labelServer.Text = "北京";
                    break;
            }
        }

        #endregion

        #region 重写Load

        /// <summary>
        /// 重写Load
        /// </summary>
        /// <param name="e">事件</param>
        protected override void OnLoad(EventArgs e)
        {
            // Navigates the home view to the anonymous URL, which carries only bn (box name) and
            // ac (agent code). If auto-login is set, a worker thread sleeps one second and then
            // marshals Login onto the UI thread. The login dialog therefore opens after the main
            // form has finished loading, not inside OnLoad.
            base.OnLoad(e);
            //
            home.Navigate(GlobalData.HomeUrl + string.Format("?bn={0}&ac={1}", GlobalData.BoxName, UserTools.GetUserAgentCode()));

            //验证是否自动登录
            if (GlobalData.localUser.IsAutoLogin)
            {
                // Invoke blocks this worker until Login, modal dialog included, returns on the UI
                // thread.
                Thread thread = new Thread(() =>
                {
                    Thread.Sleep(1000);
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.Login();
                    }));

                });
                thread.Start();

            }
        }
        #endregion

        /// <summary>
        /// 隐藏窗口
        /// </summary>
        public override void ProcessHide()
        {
            // Swaps the window for its tray icon; notifyIcon_Click reverses both steps.
            base.ProcessHide();
            notifyIcon.Visible = true;
            this.Visible = false;
        }

        internal void SetToolTip(TabPage page, string tip)
        {
            toolTip.SetToolTip(page, tip);
        }

        #region 登录功能
        /// <summary>
        /// When logged in, the first click copies the user name and shows UserMenu at the cursor;
        /// that menu's top item says the copy succeeded. Otherwise it starts the login dialog.
        /// </summary>
        public void ProcessLogin()
        {
            if (GlobalData.IsLogon)
            {
                // Clipboard.SetText throws if the text is null or empty, so CurrentUser.UserName
                // must hold a value here.
                Clipboard.SetText(GlobalData.CurrentUser.UserName);
                //提示菜单
                UserMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
            else
            {
                this.Login();
            }
        }

        /// <summary>
        /// Shows FormLogin modally and then judges success by GlobalData.IsLogon, not by the dialog
        /// result. On success it switches the sidebar to the logged-in layout, reloads home with
        /// the user name, adds a messages tab, sends request 10051, and starts a three-second timer
        /// that switches back to home.
        /// </summary>
        public void Login()
        {
            m_FormLogin = new FormLogin();
            m_FormLogin.ShowDialog();
            if (GlobalData.IsLogon)
            {
                btnLogin.Top = 15;
                btnLogin.Text = GlobalData.localUser.UserName + "【复制】";
                toolTip.SetToolTip(btnLogin, "点击进行相关操作");
                labelYECaption.Visible = true;
                // Two-decimal format, so a balance of 12.5 shows as "12.50".
                labelYE.Text = GlobalData.CurrentUser.balance.ToString("0.00");
                labelYE.Visible = true;
                btnLogin.Image = BoxResource.UserLoggedIn;
                // The logged-in URL adds name and takes ac from CurrentUser.UserAgent instead of
                // the locally stored agent code.
                home.Navigate(GlobalData.HomeUrl + string.Format("?name={0}&bn={1}&ac={2}", GlobalData.CurrentUser.UserName, GlobalData.BoxName, GlobalData.CurrentUser.UserAgent));
                //创建我的消息页面
                this.Invoke(new MethodInvoker(() =>
                {
                    // A new messages tab is built on every successful login. UnLogin and
                    // MTab_SelectedIndexChanged find it by its Text "我的消息", so that text must stay
                    // in step with them.
                    pageMyInfo = new MetroTabPage
                    {
                        Cursor = Cursors.Hand,

                        Text = "我的消息"
                    };
                    myInfo = new MyInfo()
                    {
                        Parent = pageMyInfo,
                        Dock = DockStyle.Fill,
                    };
                    //
                    myInfo.Navigate(GlobalData.MyHomeUrl + string.Format("?name={0}&bn={1}&ac={2}", GlobalData.CurrentUser.UserName, GlobalData.BoxName, GlobalData.CurrentUser.UserAgent));
                    //
                    MTab.TabPages.Add(pageMyInfo);
                    // The messages tab is selected first; the timer thread below moves the
                    // selection back to home.
                    MTab.SelectedTab = pageMyInfo;
                }));
                //查询十条
                GlobalData.BoxSend(10051, "");
                //3秒回首页
                Thread th = new Thread(new ParameterizedThreadStart((p) =>
                    {
                        // The messages tab therefore stays in front for about three seconds after
                        // login.
                        Thread.Sleep(3000);
                        this.Invoke(new MethodInvoker(() =>
                        {
                            MTab.SelectedTab = pageHome;
                        }));
                    }));
                th.Start();
            }
        }
        #endregion

        #region 注销登录
        /// <summary>
        /// Only acts after the user confirms. It clears the session in GlobalData and blocks later
        /// auto-login. It tells the home page's script to log out, removes the game buttons and
        /// tabs, and empties the monitor's run list. Running tool processes are not killed here.
        /// </summary>
        private void UnLogin()
        {
            if (UserTools.MsgBoxQuestion("确定要注销当前用户吗？") == DialogResult.Yes)
            {
                GlobalData.IsLogon = false;
                GlobalData.CurrentUser = null;
                btnLogin.Top = 35;
                btnLogin.Text = "请点击登录";
                toolTip.SetToolTip(btnLogin, "请点击【登录】");
                labelYECaption.Visible = false;
                labelYE.Visible = false;
                btnLogin.Image = BoxResource.UserLoggedOut;
                // Stops the OnLoad-style auto-login from firing again for this session.
                GlobalData.IsAllowAutoLogin = false;
                //清空游戏小助手列表
                home.EXEC_JS("logoutforbox");
                ///移除设置
                ClearMyAssistItem();
                //清空
                Monitor.Instance.AssistRuns.Clear();
                //清空消息
                foreach (TabPage page in MTab.TabPages)
                {
                    // The messages tab is found by its display text, because it has no Name.
                    if (page.Text == "我的消息")
                    {
                        MTab.TabPages.Remove(page);
                    }

                }
                // With this null, the messages button does nothing until the next login.
                pageMyInfo = null;
            }
        }
        #endregion

        #region 响应脚本
        /// <summary>
        /// 显示特殊汇总信息
        /// </summary>
        internal void ShowInfo(string info)
        {
            // Goes through Invoke so that callers on non-UI threads can update the status label.
            this.Invoke(new MethodInvoker(() =>
                {
                    labInfo.Text = info;
                }));
        }

        /// <summary>
        /// 更新用户信息
        /// </summary>
        internal void RefreshUserInfo()
        {
            // Makes no Invoke, so it must be called on the UI thread. It shows the bare user name,
            // without the 【复制】 suffix that Login adds.
            btnLogin.Text = GlobalData.CurrentUser.UserName;
            labelYE.Text = GlobalData.CurrentUser.balance.ToString("0.00");
        }

        /// <summary>
        /// 关闭辅助
        /// </summary>
        /// <param name="GameAssistName"></param>
        /// <param name="isAutoOpen">是否自动打开</param>
        public void CloseCurrSetupAssist(string GameAssistName, bool isAutoOpen)
        {
            // Runs on the UI thread. If the tool has a monitored run, it opens that run's database
            // and kills every recorded process that still exists. When isAutoOpen is set, it saves
            // the killed rows' Index values, one per line, to a reopen file, and drops the run
            // from the monitor. It then removes the tool's tab, kills any process named like the
            // tool, and returns to home.
            this.Invoke(new MethodInvoker(delegate()
            {
                var info = GlobalData.MyGames.Find(n => n.GameName == GameAssistName);
                var run = Monitor.Instance.AssistRuns.Find(n => n.Info.GameName == GameAssistName);
                if (run != null)
                {
                    StringBuilder builder = new StringBuilder();
                    // For example, a GamePath of "MX" gives StartupPath\BoxFile\MXReOpen.txt; the
                    // file name is the GamePath with "ReOpen.txt" appended and no separator.
                    var reopenFile = Path.Combine(Application.StartupPath, "BoxFile\\" + run.Info.GamePath + "ReOpen.txt");
                    //这里是去掉这个库的游戏帐号
                    DBHelp dbHelper = new DBHelp(Path.Combine(Application.StartupPath, run.Info.GamePath + "\\GameFile\\PlugInterface"), GameAssistName);

                    foreach (IAssistRunData r in dbHelper.SelectRunData())
                    {
                        // Rows with no recorded process id (zero or negative) are skipped.
                        if (r.ProcessID > 0)
                        {
                            Process p = null;
                            try
                            {
                                // GetProcessById throws when no such process is running; the empty
                                // catch leaves p null, so that row is not recorded.
                                p = Process.GetProcessById(r.ProcessID);
                            }
                            catch
                            {

                            }
                            if (p != null)
                            {
                                builder.AppendLine(r.Index);
                                p.Kill();
                            }
                        }

                    }
                    // With isAutoOpen false, as from the 关闭 menu item, the collected indexes are
                    // thrown away and no file is written.
                    if (isAutoOpen)
                    {
                        File.WriteAllText(reopenFile, builder.ToString());
                    }
                    Monitor.Instance.AssistRuns.Remove(run);
                }
                if (info != null)
                {
                    MetroTabPage page = GetTabPageControl(info.GameListControlName);
                    if (page != null)
                    {
                        MTab.TabPages.Remove(page);
                    }
                }
                //关闭Process
                try
                {
                    // GetProcessesByName takes the name without ".exe". A process that has already
                    // exited or may not be ended does not stop the loop.
                    foreach (Process pro in Process.GetProcessesByName(GameAssistName))
                    {
                        try
                        {
                            pro.Kill();
                        }
                        catch
                        {
                        }
                    }

                }
                catch
                {

                }
                //
                this.MenuButton_Click(this.btnHome, new EventArgs());
            }));
        }

        /// <summary>
        /// Undoes everything the app holds for one tool: its button, its monitored run, its tab and
        /// its MyGames entry. It then persists MyGames and returns to home. Each step is skipped
        /// quietly when its item is missing.
        /// </summary>
        public void RemoveAssist(GameSetupInfo setupInfo)
        {
            this.Invoke(new MethodInvoker(delegate()
            {
                GameItem item = GetGameButton(setupInfo.GameButtonName);
                if (item != null)
                {
                    panelGame.Controls.Remove(item);
                }
                var run = Monitor.Instance.AssistRuns.Find(n => n.Info.GameName == setupInfo.GameName);
                if (run != null)
                {
                    Monitor.Instance.AssistRuns.Remove(run);
                }
                MetroTabPage page = GetTabPageControl(setupInfo.GameListControlName);
                if (page != null)
                {
                    MTab.TabPages.Remove(page);
                }
                var gametemp = GlobalData.MyGames.Find(n => n.GameName == setupInfo.GameName);
                if (gametemp != null)
                {
                    GlobalData.MyGames.Remove(gametemp);
                }
                // Writes the list even when nothing was removed.
                UserTools.WriteMyGame(GlobalData.MyGames);
                this.MenuButton_Click(this.btnHome, new EventArgs());
            }));
        }
        #endregion

        #region 操作方法

        #region 菜单按钮选择
        /// <summary>
        /// sender must be a Button, because the cast result is used without a null check. The
        /// selection bar is moved to the clicked button's Top and Height before the switch. The
        /// switch chooses by control Name, so renaming a button in the designer silently turns it
        /// into the do-nothing default.
        /// </summary>
        private void MenuButton_Click(object sender, EventArgs e)
        {
            Button thisButton = sender as Button;
            panelSelect.Top = thisButton.Top;
            panelSelect.Height = thisButton.Height;
            switch (thisButton.Name)
            {
                case "btnHome":
                    // labelCaption is created with Visible false, so these caption texts are kept
                    // but not shown unless something makes the label visible.
                    this.labelCaption.Text = "当前所在位置：首页";
                    MTab.SelectedTab = pageHome;
                    if (GlobalData.IsLogon)
                    {
                        home.Navigate(GlobalData.HomeUrl + string.Format("?name={0}&bn={1}&ac={2}", GlobalData.CurrentUser.UserName, GlobalData.BoxName, GlobalData.CurrentUser.UserAgent));
                    }
                    else
                    {
                        home.Navigate(GlobalData.HomeUrl + string.Format("?bn={0}&ac={1}", GlobalData.BoxName, UserTools.GetUserAgentCode()));
                    }
                    break;
                case "buttonInfo"://我的消息
                    this.labelCaption.Text = "当前所在位置：我的消息";
                    // Without a login there is no messages tab, so only the bar moves.
                    if (pageMyInfo != null)
                    {
                        MTab.SelectedTab = pageMyInfo;
                        myInfo.Navigate(GlobalData.MyHomeUrl + string.Format("?name={0}&bn={1}&ac={2}", GlobalData.CurrentUser.UserName, GlobalData.BoxName, GlobalData.CurrentUser.UserAgent));
                    }
                    break;
                case "btnTools":
                    this.labelCaption.Text = "当前所在位置：工具";
                    MTab.SelectedTab = pageHome;
                    if (GlobalData.IsLogon)
                    {
                        home.Navigate(GlobalData.HomeUrl + "/mastbox/tools/" + string.Format("?name={0}&bn={1}&ac={2}", GlobalData.CurrentUser.UserName, GlobalData.BoxName, GlobalData.CurrentUser.UserAgent));
                    }
                    else
                    {
                        // The anonymous tools URL has no bn/ac query, unlike the anonymous home
                        // URL.
                        home.Navigate(GlobalData.HomeUrl + "/mastbox/tools/");
                    }
                    break;
                case "btnSetting":
                    // After the modal options dialog closes, a browser update check runs only if
                    // IsUseMBrowser is now set.
                    FormBoxConfig frm_Setting = new FormBoxConfig();
                    frm_Setting.ShowDialog();
                    if (GlobalData.boxConfig.IsUseMBrowser)
                    {
                        VerTools.CheckBrowserUpdate();
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 登录按钮
        private void btnLogin_Click(object sender, EventArgs e)
        {
            this.ProcessLogin();
        }
        #endregion

        #region 窗口移动函数
        /// <summary>
        /// Releasing mouse capture and sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat
        /// the press as a press on a title bar, so dragging moves the borderless window.
        /// </summary>
        private void FormMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                FormStyleAPI.ReleaseCapture();
                //移动无窗口应用  
                FormStyleAPI.SendMessage(this.Handle, FormStyleAPI.WM_NCLBUTTONDOWN, FormStyleAPI.HTCAPTION, 0);
            }
        }
        #endregion

        #region 移除全部游戏
        /// <summary>
        /// Removes every game button and every tab belonging to a MyGames entry. GlobalData.MyGames
        /// and the monitor's runs are left untouched; UnLogin clears the runs separately.
        /// </summary>
        public void ClearMyAssistItem()
        {
            panelGame.Controls.Clear();
            //移除对应的TabPageMetroTab
            foreach (GameSetupInfo setupInfo in GlobalData.MyGames)
            {
                MetroTabPage page = GetTabPageControl(setupInfo.GameListControlName);
                if (page != null)
                {
                    MTab.TabPages.Remove(page);
                }
            }
        }
        #endregion

        #region 检查并创建我的游戏辅助按钮
        /// <summary>
        /// 根据服务器返回的辅助信息创建我的游戏按钮
        /// </summary>
        /// <param name="result"></param>
        public void CreateMyAssistItem(ServiceRetData result)
        {
            if (result.Data == null)
            {
                return;
            }
            foreach (DataRow row in result.Data.Tables["AssisInfo"].Rows)
            {
                string gamePath = row["Path"].ToStringByCheck();
                string gameName = row["GameAssistName"].ToStringByCheck();
                string url = row["DownloadUrl"].ToStringByCheck();
                // For example, Path "MX" with GameAssistName "MX" checks
                // StartupPath\MX\AppMain.exe and StartupPath\MX\MX.exe.
                var exeFile = Path.Combine(Application.StartupPath, gamePath + "\\AppMain.exe");
                var exeFile2 = Path.Combine(Application.StartupPath, gamePath + "\\" + gameName + ".exe");
                // Matching by GameName keeps repeated server replies from adding duplicates.
                if (GlobalData.MyGames.Find(n => n.GameName == gameName) == null)
                {
                    if (File.Exists(exeFile) || File.Exists(exeFile2))
                    {
                        GameSetupInfo info = new GameSetupInfo()
                        {
                            DownloadPath = url,
                            GameName = gameName,
                            GamePath = gamePath
                        };
                        // The recorded version starts as whatever MyVer reports for the installed
                        // copy.
                        info.VerName = info.MyVer;
                        GlobalData.MyGames.Add(info);

                    }
                }
            }
            // The server-reply path calls this on the UI thread; Invoke keeps other threads safe too.
            this.Invoke(new MethodInvoker(() =>
            {
                CreateMyAssistItem(GlobalData.MyGames);
            }));
        }

        ///按照本地GameSetup创建
        public GameItem CreateMyAssistItem(List<GameSetupInfo> ais)
        {
            GameItem lastItem = null;
            if (ais == null)
            {
                return lastItem;
            }
            foreach (GameSetupInfo info in ais)
            {
                lastItem = CreateGameButton(info);
                toolTip.SetToolTip(lastItem, "右键弹出高级操作");
                // Removing the handler before adding it keeps repeated rebuilds from attaching it
                // twice; removing a handler that is not attached does nothing.
                lastItem.MouseDown -= MyItem_MouseDown;
                lastItem.MouseDown += MyItem_MouseDown;
            }
            return lastItem;
        }

        /// <summary>
        /// Records the pressed button first, because both the menu and the open paths depend on it.
        /// A right click opens the tool menu. A left click opens the item: names starting with "M"
        /// go through the helper path, which first runs FormProgress if the executable is missing;
        /// every other name goes through MyItemForWxplay. Any exception is logged, not rethrown.
        /// </summary>
        public void MyItem_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                currMyAssist = sender as GameItem;
                if (e.Button == MouseButtons.Right)
                {
                    MyMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    GameSetupInfo setupInfo = currMyAssist.Tag as GameSetupInfo;
                    // An empty GameName makes Substring throw; the catch below logs it.
                    if (setupInfo.GameName.Substring(0, 1) == "M")
                    {
                        if (!File.Exists(setupInfo.ExeFile))
                        {
                            FormProgress frm = new FormProgress(setupInfo);
                            frm.ShowDialog();

                        }
                        // Runs after the progress dialog closes whether or not the executable now
                        // exists.
                        MyItemForAssist(setupInfo);
                    }
                    else
                    {
                        MyItemForWxplay(setupInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
            }
        }

        #region 辅助
        /// <summary>
        /// Highlights the button, sends request 10024 with the tool name, and selects the tool's
        /// tab if it is already open. Otherwise it builds a tab, sends an AssistUse record (11006)
        /// and registers the new GameList with the monitor, starting the watch if it is idle.
        /// </summary>
        private void MyItemForAssist(GameSetupInfo setupInfo)
        {
            SelectShow();
            // Replace removes every "M" in the name, not only the first, so "MAbcM" shows as
            // "Abc".
            this.labelCaption.Text = string.Format("当前所在位置：我的游戏>>{0}", setupInfo.GameName.Replace("M", ""));
            //发送获取辅助信息
            var d = new List<KeyValuePair<string, string>>();
            d.Add(new KeyValuePair<string, string>("GameAssistName", setupInfo.GameName));
            GlobalData.BoxSend(10024, d);

            // Because of this early return, 11006 and the monitor registration happen only when a
            // new tab is created; 10024 is sent on every click.
            MetroTabPage page = GetTabPageControl(setupInfo.GameListControlName);
            if (page != null)
            {
                MTab.SelectedTab = page;
                return;
            }
            try
            {
                GlobalData.curRun = CreateTab(setupInfo);
            }
            catch (Exception ex)
            {
                // A half-built tab is removed, and the previous curRun is not registered again.
                LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
                MTab.TabPages.RemoveByKey(setupInfo.GameListControlName);
                return;
            }
            AssistUse use = new AssistUse()
            {
                UserName = GlobalData.CurrentUser.UserName,
                GameAssistName = setupInfo.GameName,
            };
            GlobalData.BoxSend(11006, use);

            // Monitor entries are what CloseCurrSetupAssist and the WM_COPYDATA handlers search by
            // Info.GameName.
            Monitor.Instance.AssistRuns.Add(GlobalData.curRun);
            if (!Monitor.Instance.IsRunning)
            {
                Monitor.Instance.StartWatch();
            }

        }
        #endregion

        #region 任意游戏
        /// <summary>
        /// Puts every game button back to the full 235-pixel width.
        /// </summary>
        private void GameButtonReset()
        {
            foreach (var control in panelGame.Controls)
            {
                var item = control as GameItem;
                if (item != null)
                {
                    item.Width = 235;
                }

            }
        }

        /// <summary>
        /// Narrows the chosen button to 225 pixels so the 8-pixel bar shows beside it. The item's
        /// Top is relative to panelGame while the bar sits in panelLeft, so the two are added: with
        /// panelGame.Top 408 and item.Top 82 the bar goes to 490. BringToFront keeps the bar drawn
        /// above panelGame.
        /// </summary>
        private void SelectShow()
        {
            GameButtonReset();
            currMyAssist.Width = 225;
            panelSelect.BringToFront();
            panelSelect.Top = panelGame.Top + currMyAssist.Top;
            panelSelect.Height = currMyAssist.Height;
        }

        /// <summary>
        /// Same flow as MyItemForAssist with two differences: request 16004 is sent only when a tab
        /// is created, and an already open tab is also refreshed.
        /// </summary>
        private void MyItemForWxplay(GameSetupInfo setupInfo)
        {
            SelectShow();
            this.labelCaption.Text = string.Format("当前所在位置：我的游戏>>{0}", setupInfo.GameName.Replace("M", ""));
            //这里加创建的地方
            MetroTabPage page = GetTabPageControl(setupInfo.GameListControlName);
            if (page != null)
            {
                MTab.SelectedTab = page;
                page.Refresh();
                MTab.Refresh();
                return;
            }
            try
            {
                var d = new List<KeyValuePair<string, string>>();
                d.Add(new KeyValuePair<string, string>("GameAssistName", setupInfo.GameName));
                GlobalData.BoxSend(16004, d);
                GlobalData.curRun = CreateTab(setupInfo);
            }
            catch (Exception ex)
            {
                // A half-built tab is removed, and the previous curRun is not registered again.
                LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
                MTab.TabPages.RemoveByKey(setupInfo.GameListControlName);
                return;
            }
            AssistUse use = new AssistUse()
            {
                UserName = GlobalData.CurrentUser.UserName,
                GameAssistName = setupInfo.GameName,
            };
            GlobalData.BoxSend(11006, use);

            Monitor.Instance.AssistRuns.Add(GlobalData.curRun);
            if (!Monitor.Instance.IsRunning)
            {
                Monitor.Instance.StartWatch();
            }

        }
        #endregion

        /// <summary>
        /// Handles the tool menu. Each menu item's Name comes from the designer and selects a
        /// branch. The action uses the tool's GameSetupInfo from the button's Tag. currMyAssist is
        /// cleared afterwards, so each menu use needs a fresh MouseDown on a button.
        /// </summary>
        private void MyMenu_Click(object sender, EventArgs e)
        {
            if (currMyAssist == null)
            {
                return;
            }
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            GameSetupInfo info = currMyAssist.Tag as GameSetupInfo;
            if (item == null)
            {
                return;
            }
            switch (item.Name)
            {
                case "浏览":
                    // Process.Start on a folder path opens it in the shell's file browser; the
                    // branch only runs when the folder exists.
                    if (Directory.Exists(info.ExePath))
                    {
                        Process.Start(info.ExePath);
                    }
                    break;
                case "日志":
                    var logpath = Path.Combine(info.ExePath, "Log");
                    // The Log folder is created first so Process.Start always has a folder to
                    // open.
                    UserTools.CreateDirtory(logpath);
                    Process.Start(logpath);
                    break;
                case "清除":
                    var logpath2 = Path.Combine(info.ExePath, "Log");
                    var gameOrderpath = Path.Combine(info.ExePath, "Private");
                    //
                    if (Directory.Exists(logpath2))
                    {
                        // Both deletes are recursive and remove the folders with all their
                        // contents.
                        Directory.Delete(Path.Combine(info.ExePath, "Log"), true);
                    }
                    if (Directory.Exists(gameOrderpath))
                    {
                        Directory.Delete(Path.Combine(info.ExePath, "Private"), true);
                    }
                    break;
                case "关闭":
                    // Passes false, so no reopen file is written.
                    this.CloseCurrSetupAssist(info.GameName,false);
                    break;
                case "卸载":
                    if (UserTools.MsgBoxQuestion("确定要卸载【" + info.GameName + "】吗？") == DialogResult.Yes)
                    {
                        // The second argument puts FormProgress into its uninstall mode, judging
                        // by the confirmation text.
                        FormProgress frm = new FormProgress(info, true);
                        frm.ShowDialog();
                    }
                    break;
            }
            currMyAssist = null;
        }
        #endregion
        #endregion

        #region 操作以及响应服务器请求

        #region 更新MVer
        /// <summary>
        /// Runs on the UI thread. After the user agrees, it takes the MyGames entry for the tool
        /// through Clone(), sets the new VerID and VerName on the result and passes it to
        /// FormProgress.
        /// </summary>
        public void UpdateVer(VerInfo ver)
        {
            this.Invoke(new MethodInvoker(delegate()
            {
                DialogResult result = UserTools.MsgBoxQuestion(string.Format("【{0}】存在最新版本，是否要安装？", ver.GameAssistName));
                if (result == DialogResult.Yes)
                {
                    GameSetupInfo setup = GlobalData.MyGames.Find(n => n.GameName == ver.GameAssistName).Clone();
                    setup.VerID = ver.ID;
                    setup.VerName = ver.Ver;
                    FormProgress frm = new FormProgress(setup);
                    frm.ShowDialog();
                }
            }));

        }

        /// <summary>
        /// Sets the button's NewVer to ver.Ver exactly as given; CreateGameButton, by contrast,
        /// adds a "V" prefix.
        /// </summary>
        public void UpdateVerString(VerInfo ver)
        {
            this.Invoke(new MethodInvoker(delegate()
            {

                var info = GlobalData.MyGames.Find(n => n.GameName == ver.GameAssistName);
                var item = GetGameButton(info.GameButtonName);
                if (item != null)
                {
                    item.NewVer = ver.Ver;
                }
            }));
        }
        #endregion

        #region 创建游戏辅助
        /// <summary>
        /// Builds a tab named GameListControlName, the key GetTabPageControl searches by, and tags
        /// it with setupInfo, which the close button and tab-change handler read. For tools whose
        /// names start with "M", it copies the BoxFile\PlugInterface template over the tool's
        /// DbFile, so each new tab starts from a fresh database. It returns the GameList control,
        /// which callers store as GlobalData.curRun and add to the monitor.
        /// </summary>
        private GameList CreateTab(GameSetupInfo setupInfo)
        {
            MetroTabPage tagPage = new MetroTabPage
            {
                HorizontalScrollbarBarColor = true,
                Name = setupInfo.GameListControlName,
                Text = setupInfo.GameName.Replace("M", ""),
                VerticalScrollbarBarColor = true,
                Parent = MTab,
                Tag = setupInfo,
                Cursor = Cursors.Hand,
            };

            //只有M辅助才需要这个，辅助要发送使用的接口处理
            if (setupInfo.GameName.Substring(0, 1) == "M")
            {
                var path = Path.Combine(Application.StartupPath, "BoxFile\\PlugInterface");
                if (!Directory.Exists(setupInfo.DbPath))
                {
                    // The folder must exist before File.Copy. The copy throws if the template file
                    // is missing; both callers log that and remove this half-built page.
                    Directory.CreateDirectory(setupInfo.DbPath);
                }
                File.Copy(path, setupInfo.DbFile, true);
            }

            GameList gameListControl = new GameList(setupInfo)
            {
                Parent = tagPage,
                Name = "gamelsit" + setupInfo.GamePath,
                Dock = DockStyle.Fill,
            };

            MTab.SelectedTab = tagPage;
            //
            tagPage.Refresh();
            MTab.Refresh();
            return gameListControl;
        }

        #endregion

        #region 得到游戏下载按钮
        /// <summary>
        /// 得到游戏下载按钮
        /// </summary>
        /// <param name="setupInfo"></param>
        /// <returns></returns>
        private GameItem CreateGameButton(GameSetupInfo setupInfo)
        {
            GameItem gmb = GetGameButton(setupInfo.GameButtonName);
            if (gmb == null)
            {
                gmb = new GameItem();
                panelGame.Controls.Add(gmb);
            }
            gmb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // panelGame is a FlowLayoutPanel, which positions its children itself, so this
            // Location does not decide where the button appears.
            gmb.Location = new System.Drawing.Point(7, 1);
            gmb.Margin = new System.Windows.Forms.Padding(1);
            gmb.Name = setupInfo.GameButtonName;
            gmb.Size = new System.Drawing.Size(235, 80);
            gmb.TabIndex = 1;
            gmb.GameName = setupInfo.GameName.Replace("M", "");
            gmb.Tag = setupInfo;
            gmb.LocationVer = "V" + setupInfo.MyVer;
            gmb.NewVer = "V" + setupInfo.MyVer;
            var path2 = Path.Combine(Application.StartupPath, "BoxFile", "SmallImage", setupInfo.GamePath + ".png");
            // A rebuilt button gets a new image; the one it replaces is released.
            Image oldImage = gmb.SmallImage;
            if (File.Exists(path2))
            {
                gmb.SmallImage = Image.FromFile(path2);
            }
            else
            {
                gmb.SmallImage = Image.FromFile(Path.Combine(Application.StartupPath, "BoxFile", "SmallImage", "default.png"));
            }
            if (oldImage != null)
                oldImage.Dispose();
            gmb.Cursor = Cursors.Hand;
            return gmb;
        }

        /// <summary>
        /// Linear search by control Name, returning the first match or null. The direct cast
        /// assumes only GameItem controls are in panelGame.
        /// </summary>
        private GameItem GetGameButton(string name)
        {
            foreach (Control control in panelGame.Controls)
            {
                if (control.Name == name)
                {
                    return (GameItem)control;
                }
            }
            return null;
        }
        /// <summary>
        /// Same lookup over the tabs. The messages tab has no Name set, so it only matches an empty
        /// name.
        /// </summary>
        private MetroTabPage GetTabPageControl(string name)
        {
            foreach (Control control in MTab.TabPages)
            {
                if (control.Name == name)
                {
                    return (MetroTabPage)control;
                }
            }
            return null;
        }
        #endregion
        #endregion

        #region 退出
        /// <summary>
        /// 结束没结束的游戏
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void buttonExsit_Click(object source, EventArgs e)
        {
            NoClose = false;
            //结束检测线程
            MainAntiInter.Instance.StopTask();
            //关闭网络连接
            if (GlobalData.client != null)
            {
                GlobalData.client.Disconnect();
            }
            Process cur = Process.GetCurrentProcess();
            if (cur != null)
            {
                cur.Kill();
            }
        }
        #endregion

        #region 通知图标点击
        /// <summary>
        /// Hides the tray icon and shows the window again, reversing ProcessHide.
        /// </summary>
        private void notifyIcon_Click(object sender, EventArgs e)
        {
            this.notifyIcon.Visible = false;
            this.Show();
        }
        #endregion

        #region 用户中心
        /// <summary>
        /// Logged-in users go to the purchase list page; otherwise the anonymous home URL loads.
        /// Both cases select the home tab.
        /// </summary>
        private void 用户中心ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GlobalData.IsLogon)
            {
                home.Navigate(GlobalData.HomeUrl + "/mycenter/buylist/" + string.Format("?name={0}&bn={1}&ac={2}", GlobalData.CurrentUser.UserName, GlobalData.BoxName, GlobalData.CurrentUser.UserAgent));
            }
            else
            {
                home.Navigate(GlobalData.HomeUrl + string.Format("?bn={0}&ac={1}", GlobalData.BoxName, UserTools.GetUserAgentCode()));
            }
            MTab.SelectedTab = pageHome;
        }
        #endregion

        #region 注销
        private void 注销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UnLogin();
        }
        #endregion

        #region 托管
        /// <summary>
        /// For a tool tab, removes every monitored run whose Name matches the GameList name that
        /// CreateTab built. FindAll returns a separate list, so removing from AssistRuns inside the
        /// loop is allowed. It then calls WindowManager.Close and selects the last tab.
        /// </summary>
        private void btnCloseTabPage_Click(object sender, EventArgs e)
        {
            if (MTab.SelectedTab == null)
            {
                return;
            }
            var setupInfo = MTab.SelectedTab.Tag as GameSetupInfo;
            if (setupInfo != null)
            {
                foreach (var run in Monitor.Instance.AssistRuns.FindAll(n => n.Name == "gamelsit" + setupInfo.GamePath))
                {
                    Monitor.Instance.AssistRuns.Remove(run);
                }
            }
            WindowManager.Close();
            MTab.SelectedTab = MTab.TabPages[MTab.TabPages.Count - 1];
        }
        #endregion

        #region 选项卡切换Index变化
        /// <summary>
        /// Home and messages tabs, told apart by their display text, hide the close button and move
        /// the bar to their navigation button. Any other tab shows the close button. If that tab
        /// carries a GameSetupInfo whose button exists, that button becomes currMyAssist and is
        /// highlighted, so the sidebar follows the tab.
        /// </summary>
        private void MTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MTab.SelectedTab == null)
            {
                return;
            }
            if (MTab.SelectedTab.Text == "微玩首页")
            {
                this.btnCloseTabPage.Visible = false;
                GameButtonReset();
                panelSelect.Top = btnHome.Top;
                panelSelect.Height = btnHome.Height;
                return;
            }
            if (MTab.SelectedTab.Text == "我的消息")
            {
                this.btnCloseTabPage.Visible = false;
                GameButtonReset();
                panelSelect.Top = buttonInfo.Top;
                panelSelect.Height = buttonInfo.Height;
                return;
            }
            this.btnCloseTabPage.Visible = true;
            var setupInfo = MTab.SelectedTab.Tag as GameSetupInfo;
            if (setupInfo == null)
            {
                return;
            }
            var item = GetGameButton(setupInfo.GameButtonName);
            if (item == null)
            {
                return;
            }
            this.currMyAssist = item;
            SelectShow();
        }
        #endregion

        #region 复制用户名
        /// <summary>
        /// This menu item is hidden in the designer; ProcessLogin already copies the name before
        /// the menu opens.
        /// </summary>
        private void 复制用户名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(GlobalData.CurrentUser.UserName);
        }
        #endregion

        /// <summary>
        /// Handles WM_COPYDATA, the window message used to pass data between processes. The lParam
        /// is copied into a COPYDATASTRUCT. dwData picks the kind of update and lpData carries the
        /// JSON text. Unknown kinds are ignored, and base processing always runs afterwards.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case COPYDATASTRUCT.WM_COPYDATA:
                    COPYDATASTRUCT CDSFormOut = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    switch (CDSFormOut.dwData.ToInt32())
                    {
                        case (int)UpdateType.StartTime:
                            UpdateStartTime(CDSFormOut.lpData);
                            break; 
                        case (int)UpdateType.ProcessID:
                            UpdateProcessID(CDSFormOut.lpData);
                            break;
                        case (int)UpdateType.SaveConfig:
                            UpdateSaveConfig(CDSFormOut.lpData);
                            break;
                        case (int)UpdateType.NewMsg:
                            UpdateTimeAndInfo(CDSFormOut.lpData);
                            break;
                    }
                    break;
                default:
                    break;
            }
            base.DefWndProc(ref m);
        }

          /// <summary>
        /// 更新接口的时间
        /// </summary>
        /// <param name="data"></param>
        private void UpdateStartTime(string data)
        {
            // Every handler follows the same steps. It parses the JSON, returns on null, finds the
            // run whose Info.GameName equals the message's UserPassword field, and opens that
            // run's DbFile. Reports for tools with no monitored run are ignored.
            AssistRunData runData = data.FromJsonTo<AssistRunData>();
            if (runData == null)
            {
                return;
            }
            var run = Monitor.Instance.AssistRuns.Find(n => n.Info.GameName == runData.UserPassword);
            if (run == null)
            {
                return;
            }
            DBHelp dbHelper = new DBHelp(run.Info.DbFile, run.Info.GameName);
            // Records the start for the row with this Index, together with its process id.
            dbHelper.UpdateStartTime(runData.Index, runData.ProcessID);
        }
        /// <summary>
        /// 更新进程ID
        /// </summary>
        private void UpdateProcessID(string data)
        {
            AssistRunData runData = data.FromJsonTo<AssistRunData>();
            if (runData == null)
            {
                return;
            }
            var run = Monitor.Instance.AssistRuns.Find(n => n.Info.GameName == runData.UserPassword);
            if (run == null)
            {
                return;
            }
            DBHelp dbHelper = new DBHelp(run.Info.DbFile, run.Info.GameName);
            // Stores the process id and main window handle for the row with this Index.
            dbHelper.UpdateProcessID(runData.Index, runData.ProcessID, runData.MainHandle);
        }

        /// <summary>
        /// 更新配置
        /// </summary>
        /// <param name="data"></param>
        private void UpdateSaveConfig(string data)
        {
            AssistRunData runData = data.FromJsonTo<AssistRunData>();
            if (runData == null)
            {
                return;
            }
            //查询数据库，保存对应信息
            var run = Monitor.Instance.AssistRuns.Find(n => n.Info.GameName == runData.UserPassword);
            if (run == null)
            {
                return;
            }
            DBHelp dbHelper = new DBHelp(run.Info.DbFile, run.Info.GameName);
            // Copies the six configuration fields from the message into the record that DBHelp
            // saves.
            DefaultConfig config = new DefaultConfig()
            {
                Index = runData.Index,
                Name = runData.Name,
                FunctionVer = runData.FunctionVer,
                Account = runData.Account,
                UrlName = runData.UrlName,
                Server = runData.Server,
            };
            dbHelper.UpdateSaveConfig(config);
        }

        /// <summary>
        /// 更新接口的时间,这里传递的是UserPassword
        /// </summary>
        /// <param name="data"></param>
        private void UpdateTimeAndInfo(string data)
        {
            AssistRunData runData = data.FromJsonTo<AssistRunData>();
            if (runData == null)
            {
                return;
            }
            var run = Monitor.Instance.AssistRuns.Find(n => n.Info.GameName == runData.UserPassword);
            if (run == null)
            {
                return;
            }
            DBHelp dbHelper = new DBHelp(run.Info.DbFile, run.Info.GameName);
            // NewMsg reports land here and update the role name, status text, process id and
            // window handle for the row.
            dbHelper.UpdateTimeAndInfo(runData.Index,runData.ProcessID ,runData.RoleName,runData.AssistInfo,runData.MainHandle);
        }
        #region SetupDesign
        /// <summary>
        /// Standard designer disposal: the components container owns the tray icon, tooltip, menus
        /// and image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Name strings set here are what MenuButton_Click and MyMenu_Click
        /// switch on, and pageHome's Text "微玩首页" is what MTab_SelectedIndexChanged compares with.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.labelCaption = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelGame = new System.Windows.Forms.FlowLayoutPanel();
            this.panelSelect = new System.Windows.Forms.Panel();
            this.labelServer = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelYE = new System.Windows.Forms.Label();
            this.labelYECaption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSplit2 = new System.Windows.Forms.Label();
            this.buttonExsit = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.buttonInfo = new System.Windows.Forms.Button();
            this.btnTools = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.关闭 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.浏览 = new System.Windows.Forms.ToolStripMenuItem();
            this.日志 = new System.Windows.Forms.ToolStripMenuItem();
            this.清除 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.卸载 = new System.Windows.Forms.ToolStripMenuItem();
            this.labCaption = new MetroFramework.Controls.MetroLabel();
            this.labInfo = new MetroFramework.Controls.MetroLabel();
            this.UserMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.已复制成功请直接粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制用户名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.用户中心ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.注销ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MTab = new MetroFramework.Controls.MetroTabControl();
            this.pageHome = new MetroFramework.Controls.MetroTabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnCloseTabPage = new System.Windows.Forms.PictureBox();
            this.panelLeft.SuspendLayout();
            this.MyMenu.SuspendLayout();
            this.UserMenu.SuspendLayout();
            this.MTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseTabPage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Size = new System.Drawing.Size(1395, 5);
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.labelCaption.Location = new System.Drawing.Point(241, 13);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(144, 20);
            this.labelCaption.TabIndex = 1;
            this.labelCaption.Text = "当前所在位置：首页";
            this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCaption.Visible = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.label3.Location = new System.Drawing.Point(1159, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(230, 17);
            this.label3.TabIndex = 5;
            // 
            // panelLeft
            // 
            this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.panelLeft.Controls.Add(this.panelGame);
            this.panelLeft.Controls.Add(this.panelSelect);
            this.panelLeft.Controls.Add(this.labelServer);
            this.panelLeft.Controls.Add(this.label4);
            this.panelLeft.Controls.Add(this.labelYE);
            this.panelLeft.Controls.Add(this.labelYECaption);
            this.panelLeft.Controls.Add(this.label1);
            this.panelLeft.Controls.Add(this.label2);
            this.panelLeft.Controls.Add(this.labelSplit2);
            this.panelLeft.Controls.Add(this.buttonExsit);
            this.panelLeft.Controls.Add(this.btnSetting);
            this.panelLeft.Controls.Add(this.buttonInfo);
            this.panelLeft.Controls.Add(this.btnTools);
            this.panelLeft.Controls.Add(this.btnLogin);
            this.panelLeft.Controls.Add(this.btnHome);
            this.panelLeft.Location = new System.Drawing.Point(0, 3);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(235, 763);
            this.panelLeft.TabIndex = 11;
            // 
            // panelGame
            // 
            this.panelGame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGame.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelGame.Location = new System.Drawing.Point(0, 408);
            this.panelGame.Margin = new System.Windows.Forms.Padding(0);
            this.panelGame.Name = "panelGame";
            this.panelGame.Size = new System.Drawing.Size(235, 351);
            this.panelGame.TabIndex = 6;
            // 
            // panelSelect
            // 
            this.panelSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(145)))), ((int)(((byte)(0)))));
            this.panelSelect.Location = new System.Drawing.Point(0, 116);
            this.panelSelect.Name = "panelSelect";
            this.panelSelect.Size = new System.Drawing.Size(8, 50);
            this.panelSelect.TabIndex = 0;
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Font = new System.Drawing.Font("微软雅黑", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelServer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(145)))), ((int)(((byte)(0)))));
            this.labelServer.Location = new System.Drawing.Point(99, 90);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(42, 22);
            this.labelServer.TabIndex = 4;
            this.labelServer.Text = "杭州";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.label4.Location = new System.Drawing.Point(3, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "当前服务器：";
            // 
            // labelYE
            // 
            this.labelYE.AutoSize = true;
            this.labelYE.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelYE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(145)))), ((int)(((byte)(0)))));
            this.labelYE.Location = new System.Drawing.Point(83, 65);
            this.labelYE.Name = "labelYE";
            this.labelYE.Size = new System.Drawing.Size(75, 22);
            this.labelYE.TabIndex = 4;
            this.labelYE.Text = "2168.00";
            // 
            // labelYECaption
            // 
            this.labelYECaption.AutoSize = true;
            this.labelYECaption.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelYECaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelYECaption.Location = new System.Drawing.Point(3, 66);
            this.labelYECaption.Name = "labelYECaption";
            this.labelYECaption.Size = new System.Drawing.Size(84, 20);
            this.labelYECaption.TabIndex = 4;
            this.labelYECaption.Text = "可用余额：";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(0, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 1);
            this.label1.TabIndex = 2;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.label2.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.label2.Location = new System.Drawing.Point(0, 368);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(238, 40);
            this.label2.TabIndex = 1;
            this.label2.Text = "  我的游戏";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSplit2
            // 
            this.labelSplit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSplit2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSplit2.Location = new System.Drawing.Point(0, 366);
            this.labelSplit2.Name = "labelSplit2";
            this.labelSplit2.Size = new System.Drawing.Size(235, 1);
            this.labelSplit2.TabIndex = 0;
            this.labelSplit2.Text = "label1";
            // 
            // buttonExsit
            // 
            this.buttonExsit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExsit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.buttonExsit.FlatAppearance.BorderSize = 0;
            this.buttonExsit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.buttonExsit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.buttonExsit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExsit.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonExsit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonExsit.Image = ((System.Drawing.Image)(resources.GetObject("buttonExsit.Image")));
            this.buttonExsit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExsit.Location = new System.Drawing.Point(8, 316);
            this.buttonExsit.Name = "buttonExsit";
            this.buttonExsit.Size = new System.Drawing.Size(227, 50);
            this.buttonExsit.TabIndex = 0;
            this.buttonExsit.Text = "退出";
            this.buttonExsit.UseVisualStyleBackColor = true;
            this.buttonExsit.Click += new System.EventHandler(this.buttonExsit_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetting.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.btnSetting.FlatAppearance.BorderSize = 0;
            this.btnSetting.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.btnSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.btnSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetting.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnSetting.Image")));
            this.btnSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetting.Location = new System.Drawing.Point(7, 266);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(227, 50);
            this.btnSetting.TabIndex = 0;
            this.btnSetting.Text = "盒子选项";
            this.btnSetting.UseVisualStyleBackColor = true;
            // 
            // buttonInfo
            // 
            this.buttonInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInfo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.buttonInfo.FlatAppearance.BorderSize = 0;
            this.buttonInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.buttonInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.buttonInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonInfo.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonInfo.Image = ((System.Drawing.Image)(resources.GetObject("buttonInfo.Image")));
            this.buttonInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonInfo.Location = new System.Drawing.Point(7, 166);
            this.buttonInfo.Name = "buttonInfo";
            this.buttonInfo.Size = new System.Drawing.Size(227, 50);
            this.buttonInfo.TabIndex = 0;
            this.buttonInfo.Text = "我的信息";
            this.buttonInfo.UseVisualStyleBackColor = true;
            // 
            // btnTools
            // 
            this.btnTools.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTools.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.btnTools.FlatAppearance.BorderSize = 0;
            this.btnTools.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.btnTools.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.btnTools.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTools.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTools.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnTools.Image = ((System.Drawing.Image)(resources.GetObject("btnTools.Image")));
            this.btnTools.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTools.Location = new System.Drawing.Point(7, 216);
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(227, 50);
            this.btnTools.TabIndex = 0;
            this.btnTools.Text = "常用工具";
            this.btnTools.UseVisualStyleBackColor = true;
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogin.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.btnLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnLogin.Image = ((System.Drawing.Image)(resources.GetObject("btnLogin.Image")));
            this.btnLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLogin.Location = new System.Drawing.Point(0, 11);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(235, 50);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "请点击【登录】";
            this.toolTip.SetToolTip(this.btnLogin, "请点击登录");
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnHome
            // 
            this.btnHome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHome.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
            this.btnHome.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.btnHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHome.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnHome.Image = ((System.Drawing.Image)(resources.GetObject("btnHome.Image")));
            this.btnHome.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHome.Location = new System.Drawing.Point(7, 116);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(227, 50);
            this.btnHome.TabIndex = 0;
            this.btnHome.Text = "微玩首页";
            this.btnHome.UseVisualStyleBackColor = true;
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipText = "双击显示窗口，右键可弹出操作菜单";
            this.notifyIcon.BalloonTipTitle = "M微玩盒子";
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "M微玩盒子";
            this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
            // 
            // MyMenu
            // 
            this.MyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭,
            this.toolStripSeparator1,
            this.浏览,
            this.日志,
            this.清除,
            this.toolStripSeparator2,
            this.卸载});
            this.MyMenu.Name = "contextMenuStrip1";
            this.MyMenu.Size = new System.Drawing.Size(154, 126);
            // 
            // 关闭
            // 
            this.关闭.Name = "关闭";
            this.关闭.Size = new System.Drawing.Size(153, 22);
            this.关闭.Text = "关闭选项卡";
            this.关闭.Click += new System.EventHandler(this.MyMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // 浏览
            // 
            this.浏览.Name = "浏览";
            this.浏览.Size = new System.Drawing.Size(153, 22);
            this.浏览.Text = "打开目录";
            this.浏览.Click += new System.EventHandler(this.MyMenu_Click);
            // 
            // 日志
            // 
            this.日志.Name = "日志";
            this.日志.Size = new System.Drawing.Size(153, 22);
            this.日志.Text = "查看日志";
            this.日志.Click += new System.EventHandler(this.MyMenu_Click);
            // 
            // 清除
            // 
            this.清除.Name = "清除";
            this.清除.Size = new System.Drawing.Size(153, 22);
            this.清除.Text = "清除日志/缓存";
            this.清除.Click += new System.EventHandler(this.MyMenu_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
            // 
            // 卸载
            // 
            this.卸载.Name = "卸载";
            this.卸载.Size = new System.Drawing.Size(153, 22);
            this.卸载.Text = "卸载";
            this.卸载.Click += new System.EventHandler(this.MyMenu_Click);
            // 
            // labCaption
            // 
            this.labCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labCaption.AutoSize = true;
            this.labCaption.BackColor = System.Drawing.Color.Transparent;
            this.labCaption.Location = new System.Drawing.Point(244, 744);
            this.labCaption.Name = "labCaption";
            this.labCaption.Size = new System.Drawing.Size(165, 20);
            this.labCaption.TabIndex = 12;
            this.labCaption.Text = "M微玩盒子 V3.0.01.0830";
            // 
            // labInfo
            // 
            this.labInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labInfo.AutoSize = true;
            this.labInfo.BackColor = System.Drawing.Color.Transparent;
            this.labInfo.Location = new System.Drawing.Point(436, 744);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(93, 20);
            this.labInfo.TabIndex = 12;
            this.labInfo.Text = "metroLabel1";
            // 
            // UserMenu
            // 
            this.UserMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.已复制成功请直接粘贴ToolStripMenuItem,
            this.复制用户名ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.用户中心ToolStripMenuItem,
            this.注销ToolStripMenuItem});
            this.UserMenu.Name = "UserMenu";
            this.UserMenu.Size = new System.Drawing.Size(209, 98);
            // 
            // 已复制成功请直接粘贴ToolStripMenuItem
            // 
            this.已复制成功请直接粘贴ToolStripMenuItem.Name = "已复制成功请直接粘贴ToolStripMenuItem";
            this.已复制成功请直接粘贴ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.已复制成功请直接粘贴ToolStripMenuItem.Text = "已复制成功，请直接粘贴";
            // 
            // 复制用户名ToolStripMenuItem
            // 
            this.复制用户名ToolStripMenuItem.Name = "复制用户名ToolStripMenuItem";
            this.复制用户名ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.复制用户名ToolStripMenuItem.Text = "复制用户名";
            this.复制用户名ToolStripMenuItem.Visible = false;
            this.复制用户名ToolStripMenuItem.Click += new System.EventHandler(this.复制用户名ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(205, 6);
            // 
            // 用户中心ToolStripMenuItem
            // 
            this.用户中心ToolStripMenuItem.Name = "用户中心ToolStripMenuItem";
            this.用户中心ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.用户中心ToolStripMenuItem.Text = "用户中心";
            this.用户中心ToolStripMenuItem.Click += new System.EventHandler(this.用户中心ToolStripMenuItem_Click);
            // 
            // 注销ToolStripMenuItem
            // 
            this.注销ToolStripMenuItem.Name = "注销ToolStripMenuItem";
            this.注销ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.注销ToolStripMenuItem.Text = "注销";
            this.注销ToolStripMenuItem.Click += new System.EventHandler(this.注销ToolStripMenuItem_Click);
            // 
            // MTab
            // 
            this.MTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MTab.Controls.Add(this.pageHome);
            this.MTab.FontSize = MetroFramework.Drawing.MetroFontSize.Tall;
            this.MTab.ItemSize = new System.Drawing.Size(130, 30);
            this.MTab.Location = new System.Drawing.Point(238, 36);
            this.MTab.Multiline = true;
            this.MTab.Name = "MTab";
            this.MTab.SelectedIndex = 0;
            this.MTab.ShowToolTips = true;
            this.MTab.Size = new System.Drawing.Size(1157, 705);
            this.MTab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.MTab.Style = "Green";
            this.MTab.TabIndex = 0;
            this.MTab.SelectedIndexChanged += new System.EventHandler(this.MTab_SelectedIndexChanged);
            // 
            // pageHome
            // 
            this.pageHome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageHome.HorizontalScrollbarBarColor = true;
            this.pageHome.ImageIndex = 0;
            this.pageHome.Location = new System.Drawing.Point(4, 34);
            this.pageHome.Name = "pageHome";
            this.pageHome.Padding = new System.Windows.Forms.Padding(3);
            this.pageHome.Size = new System.Drawing.Size(1149, 667);
            this.pageHome.TabIndex = 0;
            this.pageHome.Text = "微玩首页";
            this.pageHome.ToolTipText = "微玩首页";
            this.pageHome.VerticalScrollbarBarColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "23.png");
            // 
            // btnCloseTabPage
            // 
            this.btnCloseTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseTabPage.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseTabPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseTabPage.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseTabPage.Image")));
            this.btnCloseTabPage.Location = new System.Drawing.Point(1362, 38);
            this.btnCloseTabPage.Name = "btnCloseTabPage";
            this.btnCloseTabPage.Size = new System.Drawing.Size(27, 25);
            this.btnCloseTabPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnCloseTabPage.TabIndex = 14;
            this.btnCloseTabPage.TabStop = false;
            this.btnCloseTabPage.Visible = false;
            this.btnCloseTabPage.Click += new System.EventHandler(this.btnCloseTabPage_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(1395, 768);
            this.Controls.Add(this.btnCloseTabPage);
            this.Controls.Add(this.MTab);
            this.Controls.Add(this.labInfo);
            this.Controls.Add(this.labCaption);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.labelCaption);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "M微玩盒子";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.labelCaption, 0);
            this.Controls.SetChildIndex(this.panelLeft, 0);
            this.Controls.SetChildIndex(this.labCaption, 0);
            this.Controls.SetChildIndex(this.labInfo, 0);
            this.Controls.SetChildIndex(this.MTab, 0);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.btnCloseTabPage, 0);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.MyMenu.ResumeLayout(false);
            this.UserMenu.ResumeLayout(false);
            this.MTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseTabPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelLeft;
        /// <summary>
        /// The 8-pixel-wide orange bar beside the selected navigation button or game item.
        /// </summary>
        private System.Windows.Forms.Panel panelSelect;
        private System.Windows.Forms.Label labelYE;
        private System.Windows.Forms.Label labelYECaption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelSplit2;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnTools;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Holds the GameItem buttons, laid out right to left by its FlowDirection.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel panelGame;
        private System.Windows.Forms.ContextMenuStrip MyMenu;
        private System.Windows.Forms.ToolStripMenuItem 浏览;
        private System.Windows.Forms.ToolStripMenuItem 日志;
        private System.Windows.Forms.ToolStripMenuItem 清除;
        private System.Windows.Forms.ToolStripMenuItem 关闭;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 卸载;
        private MetroFramework.Controls.MetroLabel labCaption;
        private MetroFramework.Controls.MetroLabel labInfo;
        private System.Windows.Forms.ContextMenuStrip UserMenu;
        private System.Windows.Forms.ToolStripMenuItem 用户中心ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 注销ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button buttonExsit;
        /// <summary>
        /// Holds the fixed home tab, the optional messages tab and one tab per open tool.
        /// </summary>
        private MetroFramework.Controls.MetroTabControl MTab;
        private System.Windows.Forms.PictureBox btnCloseTabPage;
        private MetroFramework.Controls.MetroTabPage pageHome;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button buttonInfo;
        private System.Windows.Forms.ToolStripMenuItem 复制用户名ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 已复制成功请直接粘贴ToolStripMenuItem;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Win32 class-style accessors used by the constructor to add the drop shadow.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        /// <summary>
        /// CS_DropSHADOW is the Win32 CS_DROPSHADOW class style bit, and GCL_STYLE is the index
        /// that selects the class style.
        /// </summary>
        private const int CS_DropSHADOW = 0x20000;
        private const int GCL_STYLE = (-26);

        #endregion
    }
}

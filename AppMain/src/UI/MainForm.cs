/*
 * The main docking window of the assist client, and the driver of its start-up sequence. The
 * constructor registers hotkeys and stores the launch info in Assist.GlobalData. Initialize then
 * builds the user and assist-center objects and starts a background connection to the box service.
 * That thread polls for up to about 30 s. Once connected, QueryCommonInfo sends request 19001 and
 * polls CommonInfoIsLoaded for another 30 s or so, then sets IsLoadCompleted and asks the assist
 * form to open the game. Server replies are routed by message code in BoxClient_OnRecved.
 * DefWndProc handles screen-capture requests, custom show, resize and browser-handle messages, and
 * hotkeys. OnClosing shuts everything down on a worker thread while keeping the UI responsive.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;

using SelveRel.AssistFoundation;
using SelveRel.Utils;
using AppMain.Configure;
using SelveRel.UI.Docking;
using SelveRel.Interface.Default;
using SelveRel.BoxClient;
using SelveRel.DBHelper;

namespace AppMain.UI
{
    /// <summary>
    /// 游戏主窗口
    /// </summary>
    public class MainForm : Form
    {
        #region 窗口消息
        /// <summary>
        /// WM_COPYDATA and WM_HOTKEY are the standard Win32 message ids. The USER_* values are
        /// custom messages that other processes can send to this window; DefWndProc acts on them.
        /// </summary>
        const int WM_COPYDATA = 0x004A;
        const int WM_HOTKEY = 0x0312;
        const int USER_SHOWME = 1026;
        const int USER_MINIME = 1027;
        const int USER_SETFORMSIZE = 1028;
        const int USER_GETBROWSER = 1032;
        /// <summary>
        /// Selectors carried in COPYDATASTRUCT.dwData. They choose which capture routine runs.
        /// </summary>
        const int COPYCODE_CAPTURER = 1001;
        const int COPYCODE_CAPTURER_FORMINI = 2001;
        /// <summary>
        /// Ids passed to RegisterHotKey. WM_HOTKEY returns them in WParam, so each must stay unique
        /// within this window.
        /// </summary>
        const int ID_HAW_F8 = 100;
        const int ID_HAW_OPENCLOSE = 101;
        const int ID_HAW_F2 = 102;
        #endregion
        #region 窗口属性
        /// <summary>
        /// 主窗口
        /// </summary>
        public static MainForm Instance { get; set; }
        /// <summary>
        /// 辅助窗口
        /// </summary>
        public static AssistForm mAssistForm { get; set; }
        /// <summary>
        /// Assigned on the connection thread, so it is null until that thread runs. BoxSend and
        /// OnClosing dereference it.
        /// </summary>
        public BoxSocketClient BoxClient { get; set; }

        /// <summary>
        /// 各种辅助功能需要的信息都已经初始化完成
        /// </summary>
        public bool IsLoadCompleted { get; set; }
        #endregion
        #region 构造函数
        public MainForm(OpenGameInfo ogi)
        {
            InitializeComponent();

            // Reading Handle inside the hotkey registration forces the window handle to exist
            // before the form is shown.
            RegisterHotKey();

            // The launch info becomes shared global state. Its GameName is overwritten with the
            // global one, so the value passed in for that field is ignored.
            Assist.GlobalData.OpenInfo = ogi;
            Assist.GlobalData.OpenInfo.GameName = Assist.GlobalData.GameName;
            Assist.GlobalData.OpenInfo.IsStartAssist = true;
            // The database lives under <startup>\GameFile\PlugInterface and is keyed by game name.
            Assist.GlobalData.dbHelp = new DBHelp(Path.Combine(Path.Combine(Application.StartupPath, "GameFile"), "PlugInterface"),
                                        Assist.GlobalData.GameName);

            // Replaces the designer's placeholder text at run time with the game name and the
            // running product version.
            labVer.Text = string.Format("{0}　V{1} 欢迎加入Q群：100010001（M辅助客服群） F8或Alt+X：最小化/恢复  F2：隐藏/呼出",
                Assist.GlobalData.GameName,
                Application.ProductVersion);

            // Must run after OpenInfo is stored, because Initialize reads every field from it.
            Initialize();
        }


        /// <summary>
        /// Builds the shared objects before connecting. QueryCommonInfo sends
        /// assistCenter.assistUse, and the receive handlers use assistCenter.utils, so both must
        /// exist before ConnectToBoxService starts.
        /// </summary>
        public void Initialize()
        {
            //基本数据放入全局数据
            Assist.GlobalData.MUser = new DefaultUserInfo()
            {
                UserName = Assist.GlobalData.OpenInfo.UserName,
                Password = Assist.GlobalData.OpenInfo.Password,
                UserAgent = Assist.GlobalData.OpenInfo.AgentCode,
                EMail = Assist.GlobalData.OpenInfo.ServerIP + "|" + Assist.GlobalData.OpenInfo.ServerPort
            };
            // The server IP and port are carried in the EMail field, joined by '|'.
            Assist.GlobalData.assistCenter = new Assist.AssistCenter();
            Assist.GlobalData.assistCenter.assistUse = new AssistUse()
            {
                UserName = Assist.GlobalData.OpenInfo.UserName,
                Password = Assist.GlobalData.OpenInfo.Password,
                UserToken = Assist.GlobalData.OpenInfo.UserToken,
                GameAssistName = Assist.GlobalData.GameName,
                BoxName = Assist.GlobalData.OpenInfo.BoxName,
                ConfigID = Assist.GlobalData.OpenInfo.ConfigID,
                UseVer = Application.ProductVersion
            };

            //连接服务器
            ConnectToBoxService();
        }

        /// <summary>
        /// The shutdown runs on a worker thread while the UI thread waits in a Sleep(10)/DoEvents
        /// loop. The worker's mAssistForm.Invoke needs the UI thread to pump messages; a plain Join
        /// would block it. The finally block sets myClose even if a step throws, so the wait loop
        /// ends either way.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            bool myClose = false;
            Thread TDown = new Thread(new ThreadStart(() =>
            {
                try
                {
                    BoxClient.CloseClientSocket();
                    MainThread.Instance.Stop();
                    mAssistForm.Invoke(new MethodInvoker(mAssistForm.Close));
                }
                finally
                {
                    myClose= true;
                }
            }));
            TDown.Start();
            while(!myClose)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
            base.OnClosing(e);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The main worker starts before the assist form is created, so the form can rely on it
            // being running.
            MainThread.Instance.Start();
            CreateAssistForm();
        }

        /// <summary>
        /// Replaces the static mAssistForm. The form is shown docked inside dockPanel, with
        /// end-user docking and its close button disabled, so only the main window's shutdown
        /// closes it.
        /// </summary>
        public void CreateAssistForm()
        {
            mAssistForm = new AssistForm();
            mAssistForm.Text = Assist.GlobalData.GameName;
            mAssistForm.AllowEndUserDocking = false;
            mAssistForm.CloseButton = false;
            mAssistForm.Show(dockPanel);
        }

        /// <summary>
        /// Marshals CreateAssistForm onto the UI thread for callers on other threads. Invoke blocks
        /// until it finishes.
        /// </summary>
        public void CreateAssistFormInvoke()
        {
            this.Invoke(new MethodInvoker(CreateAssistForm));
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }
        #endregion

        /// <summary>
        ///  实现于窗体程序数据交换
        /// </summary>
        public ConfigForm m_ConfigForm { get; set; }
        /// <summary>
        /// Creates a new ConfigForm on every call. Making it owned keeps it above this window and
        /// lets it minimize with it.
        /// </summary>
        public void RefreshConfigForm(Assist.AssistCenter assist)
        {
            m_ConfigForm = new ConfigForm(assist);
            m_ConfigForm.Owner = this;
            m_ConfigForm.Show();
        }

        /// <summary>
        /// Before the handle exists, IsHandleCreated is false and the label is set directly. After
        /// that, worker threads post the call with BeginInvoke, which returns at once. The posted
        /// call re-enters on the UI thread, where InvokeRequired is false.
        /// </summary>
        public void StatusInfo(string info)
        {
            // 连接线程也会调用：状态栏只在界面线程上修改
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => StatusInfo(info)));
                return;
            }
            labInfo.Text = info;
        }
        /// <summary>
        /// The same thread rule as StatusInfo, applied to the debug label.
        /// </summary>
        public void DebugInfo(string info)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => DebugInfo(info)));
                return;
            }
            labDebugInfo.Text = info;
        }


        /// <summary>
        /// 客户端向服务发送数据（启用压缩）
        /// </summary>
        /// <param name="Code">功能代码</param>
        /// <param name="Value">数据值，可以是任何数据类型</param>
        public void BoxSend(int Code, object Value)
        {
            // Every outgoing message is tagged with this client's name and the function code, and
            // sent compressed.
            BoxClient.Send(BMessage.GetBytes(BoxClient.ClientName, Code, Value, true));
        }
        #region 界面连接

        /// <summary>
        /// 连接服务
        /// </summary>
        private void ConnectToBoxService()
        {
            // The outer thread builds the client and polls it. MyConnect runs on its own inner
            // thread so that a blocking connect cannot stop the progress updates.
            Thread TConnect = new Thread(new ThreadStart(() =>
            {
                BoxClient = new BoxSocketClient(
                    Assist.GlobalData.OpenInfo.ConfigID,
                    Assist.GlobalData.OpenInfo.ServerIP,
                    Assist.GlobalData.OpenInfo.ServerPort,
                    new WelcomInfo("辅助;" + Assist.GlobalData.OpenInfo.BoxName, Assist.GlobalData.OpenInfo.UserName));
                BoxClient.OnRecved += new BoxSocketClient.OnRecvedHandle(BoxClient_OnRecved);
                StatusInfo(string.Format("正在连接服务器，已等待 {0} 秒...", 0));
                Thread TMyConnect = new Thread(new ThreadStart(() =>
                {
                    BoxClient.MyConnect();
                }));
                TMyConnect.Start();
                int sec = 0;
                while (true)
                {
                    // Each tick lasts 200 ms and the loop stops once sec exceeds 150. That gives
                    // at most 151 ticks, about 30.2 s.
                    if (BoxClient.Connected || sec > 150)
                        break;
                    // The tick count is converted to seconds for display: sec = 7 shows 7 × 200 /
                    // 1000 = 1.4 s.
                    double d = sec.ToDouble() * 200.0 / 1000.0;
                    StatusInfo(string.Format("正在连接服务器，已等待 {0} 秒...", d));
                    sec++;
                    Thread.Sleep(200);
                }
                if (BoxClient.Connected)
                {
                    StatusInfo("已连接至服务器");
                }
                else
                {
                    StatusInfo("与服务器连接失败，请关闭重试或联系管理员解决");
                    // On timeout the socket is closed and QueryCommonInfo is skipped.
                    // IsLoadCompleted then stays false and the game is never opened.
                    BoxClient.CloseClientSocket();
                    return;
                }
                QueryCommonInfo();
            }));
            TConnect.Start();
        }

        /// <summary>
        /// 获取共用数据
        /// </summary>
        void QueryCommonInfo()
        {
            // The request goes out first; the thread below then only waits for the flag that the
            // reply is expected to set.
            BoxSend(19001, Assist.GlobalData.assistCenter.assistUse);

            Thread TWait = new Thread(new ThreadStart(() =>
            {
                int sec = 0;

                StatusInfo(string.Format("正在获取辅助全局数据，已等待 {0} 秒...", 0));
                while (true)
                {
                    // The timeout rule is the same as for the connection: up to 151 ticks of 200
                    // ms.
                    if (Assist.GlobalData.CommonInfoIsLoaded || sec > 150)
                        break;
                    double d = sec.ToDouble() * 200.0 / 1000.0;
                    StatusInfo(string.Format("正在获取辅助全局数据，已等待 {0} 秒...", d));
                    sec++;
                    Thread.Sleep(200);
                }
                if (!Assist.GlobalData.CommonInfoIsLoaded)
                {
                    StatusInfo("获取辅助全局数据失败，请关闭重试或联系管理员解决");
                }
                else
                {
                    StatusInfo("获取辅助全局数据-完成");
                }
                // Set even when the data failed to load, so the game opens after a timeout as
                // well.
                IsLoadCompleted = true;
                // Called directly from this worker thread, not marshaled to the UI thread.
                mAssistForm.OpenGame();
            }));
            TWait.Start();
        }

        /// <summary>
        /// 接收服务器数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BoxClient_OnRecved(object sender, MessagePackage e)
        {
            if (e == null)
                return;
            try
            {
                // Decodes the payload, decompressing it when the package's Is7z flag says so.
                ServiceRetData ret = BMessage.GetResult(e.ClientName, e.Data, e.Is7z);
                if (ret == null)
                    return;
                // A negative result code is logged and shown in the status bar, and no handler
                // runs.
                if (ret.Code < 0)
                {
                    Tools.WriteTaskLog(ret.Message);
                    StatusInfo(ret.Message);
                    return;
                }
                // Dispatches on the package's code, not the result's. Codes not listed here are
                // ignored.
                switch (e.Code)
                {
                    case 20015:
                        Tools.P20015(ret);
                        break;
                    case 20016:
                        Assist.GlobalData.assistCenter.utils.P20016(ret);
                        break;
                    case 20018:
                        Assist.GlobalData.assistCenter.utils.P20018(ret);
                        break;
                    // After applying the data and updating the process id, the client replies with
                    // request 10015, carrying a single UserName pair.
                    case 22017:
                        Assist.GlobalData.assistCenter.utils.P22017(ret);
                        Assist.GlobalData.assistCenter.utils.UpdateProcessID();
                        List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
                        values.Add(new KeyValuePair<string, string>("UserName", Assist.GlobalData.MUser.UserName));
                        BoxSend(10015, values);
                        break;
                    case 29001:
                        Tools.P29001(ret);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a bad message never escapes the receive
                // callback.
                LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
            }
        }
        #endregion
        #region Tools

        /// <summary>
        /// 处理窗口消息
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref Message m)
        {
            // Default processing runs first. Any m.Result set below, as for USER_GETBROWSER, is
            // what the sender receives.
            base.DefWndProc(ref m);

            switch (m.Msg)
            {
                case WM_COPYDATA:
                    COPYDATASTRUCT cds;
                    // dwData selects the action and lpData carries the ConfigID string used as the
                    // capture file name.
                    cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    int intType =(int) cds.dwData;

                    switch (intType)
                    {
                        default:
                            break;
                        case COPYCODE_CAPTURER:
                            CapturerWindow(cds.lpData);
                            break;
                        case COPYCODE_CAPTURER_FORMINI:
                            CapturerWindowForMini(cds.lpData);
                            break;
                    }
                    break;

                case USER_SHOWME://最大化显示窗口 
                    // Restores to Normal rather than Maximized, then brings the window to the
                    // front.
                    WindowState = FormWindowState.Normal;
                    Activate();
                    break;

                case USER_MINIME://最小化显示窗口 
                    WindowState = FormWindowState.Minimized;
                    break;

                case USER_SETFORMSIZE://给父窗体设置宽度和长度 
                    WindowState = FormWindowState.Normal;
                    // The sender passes the width in WParam and the height in LParam, both in
                    // pixels.
                    int w = m.WParam.ToInt32();
                    int h = m.LParam.ToInt32();
                    this.Width = w;
                    this.Height = h;
                    break;

                case USER_GETBROWSER:
                    // Returns the native handle of the assist form's embedded browser to the
                    // sending process.
                    m.Result = mAssistForm.webBrowser.Handle;
                    break;

                case WM_HOTKEY: //窗体热键
                    int wparam;
                    wparam = m.WParam.ToInt32();
                    switch (wparam)
                    {
                        // F8 and Alt+X share one toggle between Minimized and Normal. Any other
                        // state, including Maximized, minimizes.
                        case ID_HAW_F8:
                        case ID_HAW_OPENCLOSE:
                            if (WindowState == FormWindowState.Minimized)
                            {
                                ShowMe();
                            }
                            else
                            {
                                HideMe();
                            }
                            break;
                        case ID_HAW_F2:
                            // F2 toggles between the tray, with the window hidden and the icon
                            // shown, and the visible window.
                            if (this.Visible == true)
                            {
                                MyHide();
                            }
                            else
                            {
                                MyShow();
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 最小化窗体
        /// </summary>
        public void HideMe()
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 还原窗口
        /// </summary>
        private void ShowMe()
        {
            WindowState = FormWindowState.Normal;
        }

        void 测试ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        void 重启ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tools.RestartAssistForm("ceshi");
        }
        #endregion
        #region 注册热键 

        /// <summary>
        /// 注册热键
        /// </summary>
        private void RegisterHotKey()
        {
            // F8 and F2 need no modifier, while X needs Alt. Their ids come back in WM_HOTKEY's
            // WParam.
            HotKey.RegisterHotKey(Handle, ID_HAW_F8, HotKey.KeyModifiers.only, Keys.F8);
            HotKey.RegisterHotKey(Handle, ID_HAW_OPENCLOSE, HotKey.KeyModifiers.Alt, Keys.X);
            HotKey.RegisterHotKey(Handle, ID_HAW_F2, HotKey.KeyModifiers.only, Keys.F2);
        }

        /// <summary>
        /// 截窗体图
        /// </summary>
        private void CapturerWindow(string ConfigID)
        {
            FormWindowState w = FormWindowState.Normal;

            // Captures are saved as <startup>\Capturer\<ConfigID>.jpg, and the folder is created
            // on first use.
            string path = Path.Combine(Application.StartupPath, "Capturer");
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
            // 文件若存在就覆盖
            string file = Path.Combine(path, ConfigID + ".jpg");
            // A minimized window can't be captured, so it is restored first. DoEvents lets it
            // repaint, and the captured state is restored afterwards.
            w = WindowState;
            if (w == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
                Application.DoEvents();
            }
            // Captures the docked assist form, not this whole window, at the Middle size.
            Capturer.CaptureControlFile(mAssistForm.Handle, file, Sizetype.Middle);
            WindowState = w;
        }
        private void CapturerWindowForMini(string ConfigID)
        {
            string path = Path.Combine(Application.StartupPath, "Capturer");
            // This variant keeps one sub-folder per logged-in user name under Capturer.
            path = Path.Combine(path, Assist.GlobalData.MUser.UserName);
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
            // 文件若存在就覆盖
            string file = Path.Combine(path, ConfigID + ".jpg");
            IntPtr hWnd = mAssistForm.webBrowser.Handle;
        }
        #endregion
        #region NotifyIcon——托盘图标

        /// <summary>
        /// 最小化到托盘
        /// </summary>
        public void MyHide()
        {
            // The tray icon is shown before the window hides, so the user always has a way back.
            this.notifyIcon.Visible = true;
            this.Visible = false;
        }

        /// <summary>
        /// 从托盘还原为最小化
        /// </summary>
        private void MyShow()
        {
            // Reverses MyHide. F2 or a click on the tray icon brings the window back.
            this.Show();
            this.notifyIcon.Visible = false;
        }

        /// <summary>
        /// 点击托盘图标 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_Click(object sender, EventArgs e)
        {
            MyShow();
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns notifyIcon, so disposing it also removes the tray
            // icon.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            SelveRel.UI.Docking.DockPanelSkin dockPanelSkin1 = new SelveRel.UI.Docking.DockPanelSkin();
            SelveRel.UI.Docking.AutoHideStripSkin autoHideStripSkin1 = new SelveRel.UI.Docking.AutoHideStripSkin();
            SelveRel.UI.Docking.DockPanelGradient dockPanelGradient1 = new SelveRel.UI.Docking.DockPanelGradient();
            SelveRel.UI.Docking.TabGradient tabGradient1 = new SelveRel.UI.Docking.TabGradient();
            SelveRel.UI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new SelveRel.UI.Docking.DockPaneStripSkin();
            SelveRel.UI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new SelveRel.UI.Docking.DockPaneStripGradient();
            SelveRel.UI.Docking.TabGradient tabGradient2 = new SelveRel.UI.Docking.TabGradient();
            SelveRel.UI.Docking.DockPanelGradient dockPanelGradient2 = new SelveRel.UI.Docking.DockPanelGradient();
            SelveRel.UI.Docking.TabGradient tabGradient3 = new SelveRel.UI.Docking.TabGradient();
            SelveRel.UI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new SelveRel.UI.Docking.DockPaneStripToolWindowGradient();
            SelveRel.UI.Docking.TabGradient tabGradient4 = new SelveRel.UI.Docking.TabGradient();
            SelveRel.UI.Docking.TabGradient tabGradient5 = new SelveRel.UI.Docking.TabGradient();
            SelveRel.UI.Docking.DockPanelGradient dockPanelGradient3 = new SelveRel.UI.Docking.DockPanelGradient();
            SelveRel.UI.Docking.TabGradient tabGradient6 = new SelveRel.UI.Docking.TabGradient();
            SelveRel.UI.Docking.TabGradient tabGradient7 = new SelveRel.UI.Docking.TabGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.labDebugInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.labVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel = new SelveRel.UI.Docking.DockPanel();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.DodgerBlue;
            this.statusStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripStatusLabel1,
            this.labInfo,
            this.labDebugInfo,
            this.labVer});
            this.statusStrip.Location = new System.Drawing.Point(0, 675);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1350, 22);
            this.statusStrip.TabIndex = 12;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(56, 17);
            this.toolStripStatusLabel.Text = "提示信息";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(4, 17);
            // 
            // labInfo
            // 
            this.labInfo.ForeColor = System.Drawing.Color.White;
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(92, 17);
            this.labInfo.Text = "正在连接服务器";
            // 
            // labDebugInfo
            // 
            this.labDebugInfo.ForeColor = System.Drawing.Color.White;
            this.labDebugInfo.Name = "labDebugInfo";
            this.labDebugInfo.Size = new System.Drawing.Size(544, 17);
            this.labDebugInfo.Spring = true;
            // 
            // labVer
            // 
            this.labVer.ForeColor = System.Drawing.Color.White;
            this.labVer.Name = "labVer";
            this.labVer.Size = new System.Drawing.Size(639, 17);
            this.labVer.Text = "M辅助天地诸神　V1.0.9.1006 欢迎加入Q群：100010001（M辅助客服群） 最小化/恢复：F8或Alt+X  隐藏/呼出：F2";
            // 
            // dockPanel
            // 
            this.dockPanel.AllowEndUserDocking = false;
            this.dockPanel.AllowEndUserNestedDocking = false;
            this.dockPanel.DefaultFloatWindowSize = new System.Drawing.Size(600, 300);
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockLeftPortion = 0.38D;
            this.dockPanel.Location = new System.Drawing.Point(0, 0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(1350, 675);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Skin = dockPanelSkin1;
            this.dockPanel.TabIndex = 9;
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "M天地诸神";
            this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1350, 697);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "M微信玩游戏（提示：保存登录信息后，可自动登录）";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SelveRel.UI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel labInfo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel labDebugInfo;
        private System.Windows.Forms.ToolStripStatusLabel labVer;
        /// <summary>
        /// Public, unlike the other designer fields, so code outside this form can reach the tray
        /// icon.
        /// </summary>
        public System.Windows.Forms.NotifyIcon notifyIcon;
        #endregion
    }
}

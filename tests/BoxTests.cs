/*
 * Runs the box's own entry point on a dedicated STA thread inside the test process and drives its
 * WinForms UI from xunit tests. BoxApp is the collection fixture: it writes the saved-user, config
 * and game files, starts BoxServer.Server on the ports listed in data.json, and waits until the
 * main form is visible and the home tab is selected after the automatic login. The tests reach
 * controls by field name through TestUtil.Get and route reads and clicks through Ui, which calls
 * FormMain.Instance.Invoke. Login state, the form and the files are shared across tests, so each
 * test first brings the state it needs with EnsureLoggedIn or EnsureLoggedOut, and the assembly
 * attribute turns off parallel runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PriraRo.Web.UI;
using PriraRo.Web.Utils;
using Xunit;
using static Tests.TestUtil;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The box started as Program starts it, on its own UI thread, against the server stand-in on the
    /// ports and host names the code names (hosts entries map them to this machine), with a saved user
    /// that logs in automatically.
    /// </summary>
    public class BoxApp : IDisposable
    {
        /// <summary>
        /// The base directory of the test run; the BoxFile folder and the M browser folders are
        /// resolved under it.
        /// </summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public BoxServer.Server Server { get; private set; }
        public string StartHomeUrl { get; private set; }

        public BoxApp()
        {
            // Makes the Temp variable hold the same path that Path.GetTempPath returns, for any
            // code in the box that reads the variable directly.
            Environment.SetEnvironmentVariable("Temp", Path.GetTempPath());
            // The box checks for .NET 4.5+ as Windows records it before it updates the M browser.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full").SetValue("Release", 528040);
            // WriteAllText overwrites whatever an earlier run left, so every run starts from this
            // user: auto-login on and server code BJ, which lets startup log in without the login
            // form.
            File.WriteAllText(Path.Combine(Dir, "BoxFile", "User.json"), "{\"UserName\":\"tester\",\"Password\":\"pass123\",\"IsAutoLogin\":true,\"Server\":\"BJ\"}");
            File.WriteAllText(Path.Combine(Dir, "BoxFile", "BoxConfig.json"), "{}");
            File.WriteAllText(Path.Combine(Dir, "BoxFile", "MyGame.json"), "[]");
            // Four levels up from the output folder; the same file configures the server and
            // supplies its port list.
            string data = Path.Combine(Dir, "../../../../stubs/BoxServer/data.json");
            Server = new BoxServer.Server(data, null);
            Server.Start(Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(data))["Ports"].Select(p => (int)p), 8066);
            // Signalled from the UI thread once the main form first becomes visible, which
            // releases the constructor's wait.
            var shown = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                // Idle fires on the UI thread each time the message loop runs out of work; the
                // StartHomeUrl check makes the browser URL be captured once, and later calls do
                // nothing.
                Application.Idle += (s, e) =>
                {
                    if (FormMain.Instance != null && FormMain.Instance.Visible && StartHomeUrl == null)
                    {
                        StartHomeUrl = FormMain.Instance.home.ctrlBrowser.Url.ToString();
                        shown.Set();
                    }
                };
                // Passing null arguments runs the program's parameterless entry point, whose
                // message loop keeps this thread until Dispose calls ExitThread.
                typeof(FormMain).Assembly.EntryPoint.Invoke(null, null);
            });
            // WinForms, the browser control and the clipboard all need a single-threaded
            // apartment.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if the message loop never
            // ends.
            ui.IsBackground = true;
            ui.Start();
            // If the form does not show within 30 seconds, the fixture fails and with it every
            // test in the collection.
            Assert.True(shown.WaitOne(30000));
            // Then up to 40 seconds for the automatic login to finish and the 微玩首页 tab, the home
            // tab, to be selected.
            TestUtil.WaitFor(() => GlobalData.IsLogon && BoxTests.Ui(() => TestUtil.Get<TabControl>(FormMain.Instance, "MTab").SelectedTab.Text) == "微玩首页", 40);
        }

        public void Dispose()
        {
            // ExitThread must run on the UI thread to end the loop the entry point started; the
            // server is stopped only after that.
            FormMain.Instance.Invoke(new MethodInvoker(Application.ExitThread));
            Server.Stop();
        }
    }

    /// <summary>
    /// xunit builds one BoxApp for the collection named here, hands it to each test class that
    /// joins it, and disposes it after the last test.
    /// </summary>
    [CollectionDefinition("Box")]
    public class BoxCollection : ICollectionFixture<BoxApp>
    {
    }

    [Collection("Box")]
    public class BoxTests
    {
        private readonly BoxApp app;
        private static FormMain Main { get { return FormMain.Instance; } }

        public BoxTests(BoxApp app)
        {
            this.app = app;
        }

        #region helpers
        /// <summary>
        /// Invokes an instance method by name, private ones included, passing args as given; an
        /// overloaded name makes GetMethod throw.
        /// </summary>
        internal static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Control.Invoke runs the delegate synchronously on the UI thread and returns its boxed
        /// result; an exception thrown there reaches the caller.
        /// </summary>
        internal static T Ui<T>(Func<T> func)
        {
            return (T)Main.Invoke(func);
        }

        internal static void Ui(Action action)
        {
            Main.Invoke(action);
        }

        private static string Text(object owner, string control)
        {
            return Ui(() => Get<Control>(owner, control).Text);
        }

        /// <summary>
        /// Both sides are compared as Uri objects, so the expected string is parsed the same way as
        /// the browser's URL.
        /// </summary>
        private static void AssertHome(string expected)
        {
            Assert.Equal(new Uri(expected), Ui(() => Main.home.ctrlBrowser.Url));
        }

        /// <summary>Answers the next modal form of the given type (a MessageBox when null) on the UI thread.</summary>
        internal static void Answer(string typeName, Action<Form> answer)
        {
            // The search runs on its own thread because the caller's next step opens a modal form
            // that blocks until answered; call this before that step. It polls every 100 ms, 200
            // times, about 20 seconds, and gives up silently.
            new Thread(() =>
            {
                for (int i = 0; i < 200; i++)
                {
                    Thread.Sleep(100);
                    // OpenForms is read on the UI thread; Invoke still gets through while a modal
                    // form is up, because the modal loop keeps pumping messages.
                    Form form = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains(typeName) && f.Visible));
                    if (form != null)
                    {
                        // BeginInvoke queues the answer on the UI thread without making this
                        // thread wait for the form to close.
                        form.BeginInvoke(new MethodInvoker(() => answer(form)));
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        private static FormLogin OpenLogin()
        {
            // BeginInvoke lets this thread carry on while Login shows its form, so the wait below
            // can watch for it.
            Main.BeginInvoke(new MethodInvoker(Main.Login));
            WaitFor(() => Main.m_FormLogin != null && Ui(() => Main.m_FormLogin.Visible));
            FormLogin login = Main.m_FormLogin;
            // The form is ready once its info label reports the server connection (已连接至服务器) and
            // the login button is enabled.
            WaitFor(() => Text(login, "labelInfo").StartsWith("已连接至服务器") && Ui(() => Get<Control>(login, "btnLogin").Enabled));
            return login;
        }

        private static void TryLogin(FormLogin login, string name, string password)
        {
            // One Invoke sets both fields before the click, so the click never sees half-filled
            // input.
            Ui(() =>
            {
                Get<Control>(login, "txtName").Text = name;
                Get<Control>(login, "txtPassword").Text = password;
                Get<Button>(login, "btnLogin").PerformClick();
            });
        }

        /// <summary>Logged in; after a new login, home is back in front three seconds later.</summary>
        internal static void EnsureLoggedIn()
        {
            if (GlobalData.IsLogon)
                return;
            TryLogin(OpenLogin(), "tester", "pass123");
            // The main button gains the 【复制】 suffix after the user name only once the login has
            // gone through; the home tab then comes back within 10 seconds.
            WaitFor(() => Text(Main, "btnLogin").EndsWith("【复制】"));
            WaitFor(() => Ui(() => Get<TabControl>(Main, "MTab").SelectedTab.Text) == "微玩首页", 10);
        }

        private static void EnsureLoggedOut()
        {
            EnsureLoggedIn();
            // The logout click shows a confirmation MessageBox that would block Ui, so the Yes
            // answer is queued first.
            Answer("MessageBox", f => f.DialogResult = DialogResult.Yes);
            Ui(() => Get<ToolStripMenuItem>(Main, "注销ToolStripMenuItem").PerformClick());
            WaitFor(() => !GlobalData.IsLogon);
        }
        #endregion

        [Fact]
        public void StartShowsTheSavedServerAsksForHomeAndLogsInAutomatically()
        {
            // Captured when the form first showed, before the login finished, so unlike later URLs
            // it carries no name parameter.
            Assert.Equal(new Uri(GlobalData.HomeUrl + "?bn=xunit.console&ac=1002"), new Uri(app.StartHomeUrl));
            Assert.Equal("北京", Text(Main, "labelServer"));
            Assert.Equal("tester【复制】", Text(Main, "btnLogin"));
            Assert.Equal("12.50", Text(Main, "labelYE"));
            Assert.NotNull(GlobalData.wxImage);
        }

        /// <summary>The login's connect, login and reply threads run with cross-thread checks on.</summary>
        [Fact]
        public void LoginChecksItsFieldsIsRefusedWithTheServersMessageThenSavesTheUser()
        {
            EnsureLoggedOut();
            // The flag is static, so every control touched from a worker thread now throws; the
            // finally block restores it for the other tests.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                LoginChecksItsFields();
                // Still true here shows nothing in the login path switched the checks off.
                Assert.True(Control.CheckForIllegalCrossThreadCalls);
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
        }

        private static void LoginChecksItsFields()
        {
            FormLogin login = OpenLogin();
            // A name made only of a space is refused like an empty one.
            TryLogin(login, " ", "x");
            WaitFor(() => Text(login, "labelInfo") == "用户名不能为空！");
            TryLogin(login, "tester", "");
            WaitFor(() => Text(login, "labelInfo") == "密码不能为空！");
            // A refused login with 记住密码 unchecked no longer keeps the password saved before.
            Ui(() => Get<CheckBox>(login, "chkIsSave").Checked = false);
            // The refusal text appears on the main form's labInfo, not on the login form.
            TryLogin(login, "tester", "wrong");
            WaitFor(() => Text(Main, "labInfo") == "用户名或密码错误！");
            // Waited for rather than asserted, because the saved file is rewritten after the reply
            // arrives.
            WaitFor(() => string.IsNullOrEmpty(UserTools.ReadUserConfigInfo().Password));
            Assert.False(GlobalData.IsLogon);

            // With auto-login off and saving on, a successful login must keep the password, store
            // IsAutoLogin false and leave the server code BJ.
            Ui(() =>
            {
                Get<CheckBox>(login, "chkIsAutoLogin").Checked = false;
                Get<CheckBox>(login, "chkIsSave").Checked = true;
            });
            TryLogin(login, "tester", "pass123");
            WaitFor(() => Text(Main, "btnLogin") == "tester【复制】");
            var tabs = Get<TabControl>(Main, "MTab");
            // Right after the login the messages tab is in front; within 10 seconds home is
            // selected again.
            Assert.Equal("我的消息", Ui(() => tabs.SelectedTab.Text));
            WaitFor(() => Ui(() => tabs.SelectedTab.Text) == "微玩首页", 10);
            var saved = UserTools.ReadUserConfigInfo();
            Assert.Equal("pass123", saved.Password);
            Assert.False(saved.IsAutoLogin);
            Assert.Equal("BJ", saved.Server);
        }

        [Fact]
        public void HeartbeatReplyShowsTheServerLoadAndLoadBandsAreNamed()
        {
            EnsureLoggedIn();
            FormLogin login = Main.m_FormLogin;
            // Resetting the text lets the wait below see a change that only the server's reply can
            // make.
            Ui(() => Get<RadioButton>(login, "radBJ").Text = "北京");
            // Sends code 90000 with an empty body; the reply rewrites the radio text with the load
            // band.
            GlobalData.BoxSend(90000, string.Empty);
            WaitFor(() => Text(login, "radBJ") == "北京(畅通)");

            Ui(() =>
            {
                // Each band is pinned on both sides: 600 is the last green value and 601 the first
                // busy one, 1534 the last crowded value and 1535 the first at the limit.
                foreach (var band in new[] { Tuple.Create(600, "北京(畅通)", Color.Green), Tuple.Create(601, "北京(繁忙)", Color.Peru), Tuple.Create(1534, "北京(拥挤)", Color.Red), Tuple.Create(1535, "北京(上限)", Color.Gray) })
                {
                    Call(login, "ShowServerInfo", band.Item1);
                    Assert.Equal(band.Item2, Get<RadioButton>(login, "radBJ").Text);
                    Assert.Equal(band.Item3, Get<RadioButton>(login, "radBJ").ForeColor);
                }
            });
        }

        [Fact]
        public void MenuButtonsMoveTheBarLoadTheirPagesAndOptionsAreSavedBeforeTheBrowserUpdate()
        {
            EnsureLoggedIn();
            var bar = Get<Panel>(Main, "panelSelect");
            // Selecting tab 0 first makes the tools page load into the home browser.
            Ui(() => Get<TabControl>(Main, "MTab").SelectedIndex = 0);
            Ui(() => Get<Button>(Main, "btnTools").PerformClick());
            AssertHome(GlobalData.HomeUrl + "/mastbox/tools/?name=tester&bn=xunit.console&ac=1002");
            Assert.Equal(Ui(() => Get<Button>(Main, "btnTools").Top), Ui(() => bar.Top));
            Ui(() => Get<Button>(Main, "buttonInfo").PerformClick());
            Assert.Equal("我的消息", Ui(() => Get<TabControl>(Main, "MTab").SelectedTab.Text));
            Assert.Equal(new Uri(GlobalData.MyHomeUrl + "?name=tester&bn=xunit.console&ac=1002"), Ui(() => Main.myInfo.ctrlBrowser.Url));
            Ui(() => Get<Button>(Main, "btnHome").PerformClick());
            AssertHome(GlobalData.HomeUrl + "?name=tester&bn=xunit.console&ac=1002");

            // The folder depends on the process's bitness; deleting it makes the next save start a
            // full download.
            string browser = Path.Combine(BoxApp.Dir, IntPtr.Size == 8 ? "MBrowser64" : "MBrowser32");
            if (Directory.Exists(browser))
                Directory.Delete(browser, true);
            Answer("FormBoxConfig", f =>
            {
                Get<CheckBox>(f, "chkIsUseMBrowser").Checked = true;
                Get<Button>(f, "btnSave").PerformClick();
            });
            Ui(() => Get<Button>(Main, "btnSetting").PerformClick());
            // The option is already saved when the click returns, before the download has
            // finished.
            Assert.True(UserTools.ReadBoxConfig().IsUseMBrowser);
            WaitFor(() => Text(Main, "labInfo") == "M浏览器已下载安装完成，请重新打开游戏！", 30);
            Assert.True(File.Exists(Path.Combine(browser, "d3dcompiler_47.dll")));

            // Installed, but without MBrowser.exe to compare with the server's version: saved again, it is fetched anew.
            File.Delete(Path.Combine(browser, "d3dcompiler_47.dll"));
            Answer("FormBoxConfig", f => Get<Button>(f, "btnSave").PerformClick());
            Ui(() => Get<Button>(Main, "btnSetting").PerformClick());
            WaitFor(() => File.Exists(Path.Combine(browser, "d3dcompiler_47.dll")), 30);
        }

        [Fact]
        public void UserButtonCopiesTheNameUserCenterLoadsAndLogoutReturnsToTheLoggedOutLayout()
        {
            EnsureLoggedIn();
            // Seeding other text proves the click below is what puts the name on the clipboard.
            Ui(() => Clipboard.SetText("other"));
            Ui(() => Get<Button>(Main, "btnLogin").PerformClick());
            Assert.True(Ui(() => Get<ContextMenuStrip>(Main, "UserMenu").Visible));
            // Closed so the menu does not stay open into later tests.
            Ui(() => Get<ContextMenuStrip>(Main, "UserMenu").Close());
            Assert.Equal("tester", Ui(() => Clipboard.GetText()));
            Ui(() => Get<ToolStripMenuItem>(Main, "用户中心ToolStripMenuItem").PerformClick());
            AssertHome(GlobalData.HomeUrl + "/mycenter/buylist/?name=tester&bn=xunit.console&ac=1002");

            // After logout, the button asks for a login, the messages tab is removed and labelYE
            // is hidden.
            EnsureLoggedOut();
            Assert.Equal("请点击登录", Text(Main, "btnLogin"));
            Assert.DoesNotContain("我的消息", Ui(() => Get<TabControl>(Main, "MTab").TabPages.Cast<TabPage>().Select(p => p.Text).ToList()));
            Assert.False(Ui(() => Get<Label>(Main, "labelYE").Visible));
        }

        [Fact]
        public void CloseButtonHidesToTheTrayAndATrayClickBringsTheWindowBack()
        {
            // The first window button is the close button; Get only reads the field reference, so
            // it runs off the UI thread.
            var close = Get<Button[]>(Main, "m_WindowButtons")[0];
            Ui(() => close.PerformClick());
            Assert.False(Ui(() => Main.Visible));
            Assert.True(Ui(() => Get<NotifyIcon>(Main, "notifyIcon").Visible));
            // The tray icon cannot be clicked here, so its handler is called directly on the UI
            // thread.
            Ui(() => Call(Main, "notifyIcon_Click", null, EventArgs.Empty));
            Assert.True(Ui(() => Main.Visible));
        }

        [Fact]
        public void ServerCodesNameTheirCities()
        {
            // localUser is shared by all tests; the finally block restores its server code and the
            // label.
            var user = GlobalData.localUser;
            string saved = user.Server;
            try
            {
                // Null and an unknown code both fall back to 北京.
                foreach (var code in new[] { Tuple.Create("CS", "专用"), Tuple.Create("XA", "西安"), Tuple.Create((string)null, "北京"), Tuple.Create("XX", "北京") })
                {
                    user.Server = code.Item1;
                    Ui(() => Main.SetServerName());
                    Assert.Equal(code.Item2, Text(Main, "labelServer"));
                }
            }
            finally
            {
                user.Server = saved;
                Ui(() => Main.SetServerName());
            }
        }

        [Fact]
        public void ADroppedConnectionIsReconnectedAfterLogin()
        {
            EnsureLoggedIn();
            var old = GlobalData.client;
            // Closing the socket simulates a dropped connection; within 20 seconds a new,
            // connected client must replace the old one and log in again as tester.
            old.CloseClientSocket();
            WaitFor(() => GlobalData.client != old && GlobalData.client.Connected, 20);
            Assert.Equal("tester", GlobalData.client.Welcom.UserName);
        }
    }
}

/*
 * Drives AppMain end to end. Each test invokes its entry point on an STA thread with one
 * OpenGameInfo JSON argument and waits until MainForm and the assist form have loaded against a
 * fresh BoxServerFixture. The tests then act through private members reached by reflection and
 * check status texts, the factory browser's text log, rows in the PlugInterface store and WinINet
 * cookies. Run copies the store in once and inserts the test's config row; Close posts
 * MainForm.Close to the UI thread and joins it; Dispose closes, turns the cross-thread check back
 * off and stops the server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AppMain.Assist;
using AppMain.Configure;
using AppMain.UI;
using SelveRel.AssistFoundation;
using SelveRel.DBHelper;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;
using Xunit;
using static Tests.TestUtil;

namespace Tests
{
    /// <summary>AppMain started as the box starts it (Program.Main with an OpenGameInfo) against a fresh box server stand-in per test.</summary>
    public class AppMainTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own server along with
        /// the configs and cookies that server keeps.
        /// </summary>
        private readonly BoxServerFixture server = new BoxServerFixture();
        /// <summary>
        /// This is the thread that runs AppMain. Close joins it, and the settings test compares it
        /// with the thread that shows the save result.
        /// </summary>
        private Thread ui;

        private static string Store
        {
            get { return Path.Combine(Application.StartupPath, "GameFile", "PlugInterface"); }
        }

        private MainForm Run(string configId, bool useIE, int port = 0, bool wait = true)
        {
            // The store template is copied from the test output's BoxFile folder only once; later
            // runs reuse the copy and only insert their config row.
            if (!File.Exists(Store))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Store));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BoxFile", "PlugInterface"), Store);
            }
            // Writes the row for configId into the MGame store; the first test reads this row back
            // to see it marked as running.
            new DBHelp(Store, "MGame").InserRunData(DBHelpTests.Configs(configId));
            // A port of 0 means the fixture's live server; the test for a server that is down
            // passes a free port instead.
            var ogi = new OpenGameInfo { GameName = "MGame", ConfigID = configId, BoxName = "box", UserName = "tester", ServerIP = "127.0.0.1", ServerPort = port == 0 ? server.Port : port, UseIE = useIE };
            // Cleared so that the wait below sees this start's form and not one that an earlier
            // Run in the same test left behind.
            MainForm.Instance = null;
            ui = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { ogi.ToJson() } }));
            // Windows Forms and the WebBrowser control need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            // Made a background thread so that a test failing before Close does not keep the test
            // process alive.
            ui.IsBackground = true;
            ui.Start();
            // Once the handle exists and mAssistForm is set, the form can take the Invoke calls
            // the tests make.
            WaitFor(() => MainForm.Instance != null && MainForm.Instance.IsHandleCreated && MainForm.mAssistForm != null);
            if (wait)
            {
                // Passing false for wait skips this wait, for starts that are expected never to
                // finish loading.
                WaitFor(() => MainForm.Instance.IsLoadCompleted && GlobalData.assistCenter.UrlInfo != null);
            }
            return MainForm.Instance;
        }

        private void Close()
        {
            if (ui != null && ui.IsAlive)
            {
                // BeginInvoke queues the close on AppMain's UI thread; closing ends its message
                // loop, so the entry point returns and Join succeeds within 20 seconds.
                MainForm.Instance.BeginInvoke(new MethodInvoker(MainForm.Instance.Close));
                Assert.True(ui.Join(20000));
            }
        }

        public void Dispose()
        {
            Close();
            // The check is static, and the first test turns it on, so it is reset here to keep it
            // from carrying into later tests.
            Control.CheckForIllegalCrossThreadCalls = false;
            server.Dispose();
        }

        private static void Ui(Action a)
        {
            // Runs the action on AppMain's UI thread and blocks until it ends; an exception thrown
            // there surfaces in the calling test.
            MainForm.Instance.Invoke(new MethodInvoker(() => a()));
        }

        private static void Call(object o, Type t, string method, params object[] args)
        {
            // Invoking a virtual method's MethodInfo dispatches to the override, so passing
            // typeof(Control) with "WndProc" still reaches MainForm's own WndProc.
            Ui(() => t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args));
        }

        private static void Click(object form, string item)
        {
            // PerformClick runs the item's Click handlers as if the menu command had been chosen.
            Ui(() => Get<ToolStripMenuItem>(form, item).PerformClick());
        }

        private static string Status
        {
            get { return Get<ToolStripStatusLabel>(MainForm.Instance, "labInfo").Text; }
        }

        private static string FactoryBrowser
        {
            get { return Get<Panel>(MainForm.mAssistForm, "panelRoot").Controls.OfType<TextBox>().Single().Text; }
        }

        private static void HotKey(int id)
        {
            // 0x0312 is WM_HOTKEY, with the hot key id in wParam; the message goes straight to
            // WndProc, so no key has to be registered or pressed.
            Call(MainForm.Instance, typeof(Control), "WndProc", Message.Create(MainForm.Instance.Handle, 0x0312, (IntPtr)id, IntPtr.Zero));
        }

        /// <summary>Chooses 清除登录信息 and answers Yes; an exception of the handler fails the test.</summary>
        private static void ClearLoginInfo()
        {
            Exception error = null;
            // The click runs on its own thread because the handler shows a modal box, and Ui's
            // Invoke blocks until that box closes.
            var click = new Thread(() =>
            {
                try
                {
                    Click(MainForm.mAssistForm, "清除登录信息ToolStripMenuItem");
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            click.Start();
            Form box = null;
            // Ends on the handler's exception or once a second form titled M微信玩游戏 (the
            // confirmation box) is open; box is assigned inside the condition.
            WaitFor(() => error != null || (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "M微信玩游戏" && f != MainForm.Instance)) != null);
            Assert.Null(error);
            // Setting DialogResult on a modal form closes it with that result, so the handler goes
            // on with Yes and the click thread can end.
            box.Invoke(new MethodInvoker(() => box.DialogResult = DialogResult.Yes));
            Assert.True(click.Join(20000));
            Assert.Null(error);
        }

        private static void Cookies(string saved)
        {
            // Puts a saved cookie string into GlobalData as if it had come from the server; parts
            // separated by | belong to different hosts, as the split test shows.
            typeof(GlobalData).GetProperty("CookieString").SetValue(null, saved);
        }

        private string Url(string page)
        {
            return "http://127.0.0.1:" + server.HttpPort + "/game/" + page;
        }

        [Fact]
        public void StartOpensTheGameAddressAndMarksTheStoreRow()
        {
            // On, as under a debugger: a worker thread that reaches a control's window throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            // Config 1 with useIE false uses the factory browser, so its LoadUrl line can be read
            // below.
            Run("1", false);
            // The start must not switch the check off to get around its own cross-thread calls.
            Assert.True(Control.CheckForIllegalCrossThreadCalls, "the start leaves the cross-thread check on");
            Assert.Equal("获取辅助全局数据-完成", Status);
            WaitFor(() => FactoryBrowser.Contains("LoadUrl"));
            // Exactly one line is expected: a single load of the game page and nothing else.
            Assert.Equal("LoadUrl " + Url("mplay.html"), FactoryBrowser.Trim());
            Assert.Equal("V1", GlobalData.assistCenter.CurrentPrices.ID);
            // The value reads 12 because Config.Server drops the letter s in either case, as the
            // last test shows with s1S2.
            Assert.Equal("12", GlobalData.assistCenter.MyConfig.Server);
            var row = new DBHelp(Store, "MGame").SelectRemoteSingleRunData("1");
            Assert.Equal("运行中", row.State);
            // AppMain runs inside the test process, so the row must carry this process's id.
            Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id, row.ProcessID);
        }

        [Fact]
        public void StartWithTheServerDownSaysSo()
        {
            // Nothing listens on a free port, so the connection fails and loading never completes;
            // that is why wait is false and the status wait is longer.
            Run("1", true, BoxServerFixture.FreePort(), false);
            WaitFor(() => Status == "与服务器连接失败，请关闭重试或联系管理员解决", 45);
            Assert.False(MainForm.Instance.IsLoadCompleted);
        }

        [Fact]
        public void SavedCookiesComeBackOnTheNextStart()
        {
            Run("2", true);
            // Sets WinINet cookies for the two game hosts, as a login in the IE browser would
            // leave them.
            Win32API.InternetSetCookie("http://www.priraro.example", "sid", "s2a");
            Win32API.InternetSetCookie("http://game.priraro.example", "uid", "u2b");
            // Saving collects one cookie string per host and sends it to the server, which keeps
            // it for config 2 while it runs.
            Click(MainForm.mAssistForm, "保存登录信息ToolStripMenuItem");
            Assert.Equal("登录信息保存成功!", MainForm.mAssistForm.labelInfo.Text);
            Close();

            Run("2", true);
            // On the next start the saved strings come back joined by |, with the www host first.
            Assert.Equal("sid=s2a|uid=u2b", GlobalData.CookieString);
            Close();

            Run("1", false);
            string file = Path.Combine(GlobalData.BrowserPath, "cookie", "Cookies");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);
            // With the factory browser, cookies are read from the Cookies SQLite file in the
            // browser folder. A host_key equal to the domain or under it matches, but
            // xpriraro.example, which only ends in the same letters, must not, so the expected
            // result is sid=c1; uid=c2.
            using (var conn = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + file))
            using (var cmd = new Mono.Data.Sqlite.SqliteCommand("CREATE TABLE cookies (host_key TEXT, name TEXT, value TEXT); INSERT INTO cookies VALUES ('.priraro.example','sid','c1'), ('www.priraro.example','uid','c2'), ('xpriraro.example','no','c3')", conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            Click(MainForm.mAssistForm, "保存登录信息ToolStripMenuItem");
            Assert.Equal("sid=c1; uid=c2", GlobalData.CookieString);

            // No config loaded: nothing to save.
            GlobalData.assistCenter.MyConfig = null;
            // The click runs through Invoke, so an exception in the handler would fail the test
            // here.
            Click(MainForm.mAssistForm, "保存登录信息ToolStripMenuItem");
        }

        [Fact]
        public void ClearingLoginInfoSavesTheConfig()
        {
            Run("1", true);
            // Gives config 1 a saved login address and saves it, so the clear below has something
            // to remove.
            GlobalData.assistCenter.MyConfig.loginInfo = Url("mplay.html?redirect=old");
            GlobalData.assistCenter.utils.SaveConfig();
            ClearLoginInfo();
            // The clear finishes after the dialog closes, so its status text is waited for rather
            // than read at once.
            WaitFor(() => MainForm.mAssistForm.labelInfo.Text == "登录信息清除成功!");
            Close();

            Run("1", false);
            // The empty loginInfo on a fresh start shows that the clear saved the config on the
            // server, not only in memory.
            Assert.Equal(string.Empty, GlobalData.assistCenter.MyConfig.loginInfo);
            WaitFor(() => FactoryBrowser.Contains("LoadUrl"));
            ClearLoginInfo();
            // With the factory browser, clearing reloads the plain game page, which adds a second
            // line identical to the first load.
            Assert.Equal(new[] { "LoadUrl " + Url("mplay.html"), "LoadUrl " + Url("mplay.html") }, FactoryBrowser.Trim().Split('\n').Select(l => l.Trim()));

            // No config loaded: nothing to clear.
            GlobalData.assistCenter.MyConfig = null;
            ClearLoginInfo();
        }

        [Fact]
        public void SettingsSaveAChangedFieldThatTheNextStartLoads()
        {
            Run("2", true);
            Click(MainForm.mAssistForm, "设置ToolStripMenuItem");
            ConfigForm form = MainForm.Instance.m_ConfigForm;
            Assert.True(form.Visible);
            Thread shownOn = null;
            Ui(() =>
            {
                // Records the thread that shows the save result, which must be AppMain's UI thread
                // even if the save itself runs elsewhere.
                Get<Label>(form, "labInfo").TextChanged += (s, e) => shownOn = Thread.CurrentThread;
                Get<TextBox>(form, "txtAccount").Text = "acc-new";
                Get<Button>(form, "btnSave").PerformClick();
            });
            WaitFor(() => Get<Label>(form, "labInfo").Text == "已成功保存配置!" && shownOn != null);
            Assert.Same(ui, shownOn);
            // The changed account reaches the local store row, and the second start below also
            // loads it.
            Assert.Equal("acc-new", new DBHelp(Store, "MGame").SelectRemoteSingleRunData("2").Account);
            Close();

            Run("2", true);
            Assert.Equal("acc-new", GlobalData.assistCenter.MyConfig.Account);
        }

        [Fact]
        public void ARedirectIsSavedAsLoginInfoThatTheNextStartOpensOnce()
        {
            Run("1", true);
            string redirect = Url("mplay.html?redirect=ok");
            // OnNavigating is raised directly by reflection. An address other than mplay.html
            // leaves loginInfo empty, while the redirect address below is stored unchanged.
            Call(MainForm.mAssistForm.webBrowser, typeof(WebBrowser), "OnNavigating", new WebBrowserNavigatingEventArgs(new Uri(Url("other.html")), ""));
            Assert.Equal(string.Empty, GlobalData.assistCenter.MyConfig.loginInfo);
            Call(MainForm.mAssistForm.webBrowser, typeof(WebBrowser), "OnNavigating", new WebBrowserNavigatingEventArgs(new Uri(redirect), ""));
            Assert.Equal(redirect, GlobalData.assistCenter.MyConfig.loginInfo);
            Close();

            Run("1", false);
            WaitFor(() => FactoryBrowser.Contains("LoadUrl"));
            // The next start opens the saved address with &client=1 appended, and a later
            // GameLogin.Login keeps that address rather than appending again.
            Assert.Equal("LoadUrl " + redirect + "&client=1", FactoryBrowser.Trim());
            GameLogin.Login(GlobalData.assistCenter);
            Assert.Equal(redirect + "&client=1", GlobalData.assistCenter.MyConfig.loginInfo);
        }

        [Fact]
        public void APopUpWindowOpensAnAddressGivenAsText()
        {
            Run("1", true);
            Ui(() =>
            {
                using (var form = new FormUrl())
                {
                    form.Navigate(Url("mplay.html"));
                    Assert.Equal(new Uri(Url("mplay.html")), form.Url);
                    // The browser of the pop-up must be the only control in containerPanel.
                    Assert.Same(Get<WebBrowser>(form, "WebBrowser"), Get<Panel>(form, "containerPanel").Controls.Cast<Control>().Single());
                }
            });
        }

        [Fact]
        public void HideAndF2GoToTheTrayAndBackAndFunctionKeysReachTheServer()
        {
            var form = Run("1", true);
            Click(MainForm.mAssistForm, "隐藏ToolStripMenuItem");
            Assert.False(form.Visible);
            Assert.True(form.notifyIcon.Visible);
            // While the form is hidden, hot key 102 shows it and hides the tray icon; a second
            // press hides it again, so the key toggles.
            HotKey(102);
            Assert.True(form.Visible);
            Assert.False(form.notifyIcon.Visible);
            HotKey(102);
            Assert.False(form.Visible);

            var log = new StringWriter();
            var console = Console.Out;
            Console.SetOut(log);
            try
            {
                foreach (var key in new[] { Keys.F6, Keys.F7, Keys.F9, Keys.F5 })
                {
                    Call(MainForm.mAssistForm.webBrowser, typeof(Control), "OnPreviewKeyDown", new PreviewKeyDownEventArgs(key));
                }
                // The wait ends once a package whose JSON holds Value 3 has been logged.
                WaitFor(() => log.ToString().Contains("\"Value\":\"3\""));
            }
            finally
            {
                Console.SetOut(console);
            }
            var types = log.ToString().Split('\n').Where(l => l.StartsWith("<- 17001") && l.Contains("tester")).Select(l => l.Substring(l.Length - 4, 1));
            // Four keys are sent but three types are expected, so one of the keys must send no
            // 17001 package for tester; the rest must arrive in the order 2, 1, 3.
            Assert.Equal(new[] { "2", "1", "3" }, types);
        }

        [Fact]
        public void CopyDataCapturesTheAssistWindow()
        {
            var form = Run("1", true);
            string file = Path.Combine(Application.StartupPath, "Capturer", "1.jpg");
            File.Delete(file);
            // Builds a WM_COPYDATA (0x004A) with dwData 1001; lpData "1" becomes the file name
            // 1.jpg that is opened below.
            var cds = new COPYDATASTRUCT { dwData = (IntPtr)1001, lpData = "1", cbData = 2 };
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            Marshal.StructureToPtr(cds, p, false);
            Call(form, typeof(Control), "WndProc", Message.Create(form.Handle, 0x004A, IntPtr.Zero, p));
            // The struct is copied to unmanaged memory because WndProc reads lParam as a pointer,
            // and it is freed only after the synchronous Invoke returns.
            Marshal.FreeHGlobal(p);
            using (var image = new Bitmap(file))
            {
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                // Counts strongly blue pixels (B above 200, R below 80) to show that the window's
                // bars were drawn into the capture, not a blank image.
                var blue = Enumerable.Range(0, image.Width * image.Height).Select(i => image.GetPixel(i % image.Width, i / image.Width)).Count(c => c.B > 200 && c.R < 80);
                Assert.True(blue > 100, "the blue menu and status bars are in the capture");
            }
        }

        [Fact]
        public void FlashCommandsReachTheFactoryBrowser()
        {
            Run("1", false);
            GlobalData.assistCenter.flashCommands.KeyDown(65);
            GlobalData.assistCenter.flashCommands.MouseClick();
            WaitFor(() => FactoryBrowser.Contains("MouseClick"));
            // Each command adds one line, so the last two lines are the key and then the click;
            // MouseClick with no arguments clicks at 56,20. Removing \r makes the comparison
            // independent of line endings.
            Assert.EndsWith("KeyDown 65\nMouseClick 56,20", FactoryBrowser.Replace("\r", "").Trim());
        }

        [Fact]
        public void ClosingEndsTheConnectionAndTheWorker()
        {
            Run("1", true);
            var client = MainForm.Instance.BoxClient;
            var record = GlobalData.assistCenter.Record;
            DateTime beat = record.ThreadHeartLastTime;
            // Waits for the worker's heartbeat to change, so the worker is known to be running
            // before the close.
            WaitFor(() => record.ThreadHeartLastTime != beat);
            Close();
            Assert.False(client.Connected);
            beat = record.ThreadHeartLastTime;
            // If the heartbeat stays unchanged for two worker intervals after Close, the worker
            // has stopped with the form.
            Thread.Sleep(MainThread.Interval + MainThread.Interval);
            Assert.Equal(beat, record.ThreadHeartLastTime);
        }

        [Fact]
        public void CookieStringsSplitIntoPairsAndHosts()
        {
            Run("2", true);
            // The string is split at semicolons and the spaces around names and values are trimmed
            // (c = 3 becomes c=3). A value may contain =, and a=1 does not survive next to A=2, so
            // names that differ only in letter case count as one cookie here.
            MainForm.mAssistForm.WebBrowserSetCookie("split.example", "a=1; b=x=y ;A=2; c = 3");
            Assert.Equal("b=x=y; A=2; c=3", Extensions.GetCookies("http://split.example"));

            // Parts separated by | go to the two game hosts in order, k=1 to www and k=2 to game.
            Cookies("k=1|k=2");
            MainForm.mAssistForm.WebBrowserSetCookie();
            Assert.Contains("k=1", Extensions.GetCookies("http://www.priraro.example/"));
            Assert.Contains("k=2", Extensions.GetCookies("http://game.priraro.example/"));
            // A string with no | is not set on the www host.
            Cookies("k=9");
            MainForm.mAssistForm.WebBrowserSetCookie();
            Assert.DoesNotContain("k=9", Extensions.GetCookies("http://www.priraro.example/"));
        }

        [Fact]
        public void ServerDropsItsSAndCommonInfoNeedsUrlsPricesAndConfig()
        {
            Assert.Equal("12", new Config { Server = "s1S2" }.Server);

            // CommonInfoIsLoaded needs a config, a non-empty list of game URLs and a non-empty
            // list of prices, and each is taken away in turn below. Add works right after
            // GameUrlList is set to null, so the getter must hand back a list even then.
            GlobalData.assistCenter = new AssistCenter { MyConfig = new Config() };
            GlobalData.GameUrlList = null;
            GlobalData.AssistPrices = new List<IAssistPrice> { new AssistPrice { ID = "V1" } };
            Assert.False(GlobalData.CommonInfoIsLoaded);
            GlobalData.GameUrlList.Add(new GameUrl { Name = "M玩" });
            Assert.True(GlobalData.CommonInfoIsLoaded);
            GlobalData.AssistPrices.Clear();
            Assert.False(GlobalData.CommonInfoIsLoaded);
            GlobalData.AssistPrices = null;
            Assert.False(GlobalData.CommonInfoIsLoaded);
        }
    }
}

/*
 * UI tests of the box's game buttons, tabs and install dialogs, driven from the test thread.
 * Helpers find controls by name through Get and run work on the UI thread through Ui. Presses and
 * menu clicks that may open a modal dialog are posted with BeginInvoke, so the test thread is not
 * blocked and can close the dialog later. EnsureInstalled brings MGame to a known state, with its
 * exe, button, open tab and two store rows, and most tests call it first so they do not depend on
 * each other's order. Checks read the DBHelp store in the game folder, Monitor's run list and
 * files under BoxApp.Dir.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PriraRo.Web.AppControls;
using PriraRo.Web.Controls;
using PriraRo.Web.UI;
using PriraRo.Web.Utils;
using PriraRo.Web.Vo;
using SelveRel.DBHelper;
using SelveRel.Interface.Default;
using SelveRel.Utils;
using SelveRel.Utils.Const;
using Xunit;
using static Tests.BoxTests;
using static Tests.TestUtil;

namespace Tests
{
    /// <summary>The user's games in the box of BoxApp: the assist MGame (the built AppMain, served as a zip) and the platform game WebGame.</summary>
    [Collection("Box")]
    public class BoxGameTests
    {
        private static FormMain Main { get { return FormMain.Instance; } }
        private static readonly string GameDir = Path.Combine(BoxApp.Dir, "MGame");
        /// <summary>
        /// A new DBHelp is made on every access, so each check reads the store afresh.
        /// </summary>
        private static DBHelp Store { get { return new DBHelp(Path.Combine(GameDir, "GameFile", "PlugInterface"), "MGame"); } }

        public BoxGameTests(BoxApp app)
        {
            // Every test starts logged in, whatever an earlier test left behind.
            EnsureLoggedIn();
        }

        #region helpers
        private static GameItem Button(string path)
        {
            // Buttons are named "gamebutton" plus the game path and are searched only among
            // panelGame's direct children; the result is null when none exists.
            return Ui(() => (GameItem)Get<FlowLayoutPanel>(Main, "panelGame").Controls.Find("gamebutton" + path, false).FirstOrDefault());
        }

        private static TabPage Tab(string path)
        {
            return Ui(() => Get<TabControl>(Main, "MTab").TabPages.Cast<TabPage>().FirstOrDefault(p => p.Name == "gamepage" + path));
        }

        private static GameList Run(string game)
        {
            // Returns the first run whose Info.GameName matches, skipping null entries, or null.
            return Monitor.Instance.AssistRuns.Find(n => n != null && n.Info.GameName == game);
        }

        /// <summary>A press on a game's button, as the user makes it; dialogs it opens are left open.</summary>
        private static void Press(string path, MouseButtons button)
        {
            GameItem item = Button(path);
            // BeginInvoke posts the press without waiting, so a modal dialog it opens does not
            // block the test thread.
            Main.BeginInvoke(new MethodInvoker(() => Main.MyItem_MouseDown(item, new MouseEventArgs(button, 1, 0, 0, 0))));
        }

        /// <summary>Chooses a menu item of the game's button; with leaveOpen, a dialog it opens is left open.</summary>
        private static void Menu(string path, string item, bool leaveOpen = false)
        {
            Press(path, MouseButtons.Right);
            // The context menu has to be visible before an item is clicked; without leaveOpen, Ui
            // waits until the click handler has returned.
            WaitFor(() => Ui(() => Get<ContextMenuStrip>(Main, "MyMenu").Visible));
            if (leaveOpen)
                Main.BeginInvoke(new MethodInvoker(() => Get<ToolStripMenuItem>(Main, item).PerformClick()));
            else
                Ui(() => Get<ToolStripMenuItem>(Main, item).PerformClick());
        }

        /// <summary>Adds a game to MyGames and its button, as an install link of the home page does.</summary>
        private static void AddGame(string name, string download, string ver)
        {
            var info = new GameSetupInfo { GameName = name, GamePath = name, DownloadPath = download, VerName = ver };
            Ui(() =>
            {
                // Removing first keeps MyGames free of duplicates when a test adds the same game
                // again.
                GlobalData.MyGames.RemoveAll(n => n.GameName == name);
                GlobalData.MyGames.Add(info);
                Main.CreateMyAssistItem(new List<GameSetupInfo> { info });
            });
        }

        /// <summary>MGame installed from its button, with its tab open and its configs in the store.</summary>
        private static void EnsureInstalled()
        {
            // A missing exe or a missing button means a fresh install, and an existing folder is
            // deleted so the download starts clean; an installed game only needs its tab reopened.
            if (!File.Exists(Path.Combine(GameDir, "AppMain.exe")) || Button("MGame") == null)
            {
                if (Directory.Exists(GameDir))
                    Directory.Delete(GameDir, true);
                AddGame("MGame", GlobalData.HomeUrl + "/Download/MGame.zip", "1.0.0.2");
                Press("MGame", MouseButtons.Left);
            }
            else if (Tab("MGame") == null)
            {
                Press("MGame", MouseButtons.Left);
            }
            // Waits, with a limit of 60 instead of the default, until the tab exists and the store
            // holds exactly two run rows.
            WaitFor(() => Tab("MGame") != null && Store.SelectRunData().Count == 2, 60);
        }

        private static Process Started(string configID)
        {
            // Waits until the store marks the config as running, then looks up the process by the
            // ID the store recorded; GetProcessById throws if that process is already gone.
            WaitFor(() => Store.CheckRun(configID), 60);
            return Process.GetProcessById(Store.GetProcessID(configID));
        }

        /// <summary>The open FormProgress lists the caption; the user then closes it.</summary>
        private static void CloseProgressShowing(string caption)
        {
            FormProgress progress = null;
            // The form is looked up again on each poll, and the assignment inside the condition
            // keeps it for the list check and for the close below.
            WaitFor(() => (progress = Ui(() => Application.OpenForms.OfType<FormProgress>().FirstOrDefault())) != null
                && Ui(() => Get<ListView>(progress, "ListInfo").Items.Cast<ListViewItem>().Any(i => i.Text == caption)), 30);
            Ui(() => progress.Close());
        }

        private static void SendCopyData(UpdateType type, AssistRunData data)
        {
            // dwData carries the update type as a number and lpData the run data as JSON.
            var cds = new COPYDATASTRUCT { dwData = (IntPtr)(int)type, lpData = data.ToJson() };
            // The structure is copied into unmanaged memory so the message's LParam can point to
            // it; the memory is freed only after WndProc has returned.
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            Marshal.StructureToPtr(cds, p, false);
            var m = Message.Create(Main.Handle, COPYDATASTRUCT.WM_COPYDATA, IntPtr.Zero, p);
            // WndProc is non-public on Form, so reflection calls it on the UI thread, handling the
            // message synchronously as if WM_COPYDATA had come from another process.
            Ui(() => typeof(Form).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Main, new object[] { m }));
            Marshal.FreeHGlobal(p);
        }
        #endregion

        [Fact]
        public void AnAssistIsInstalledFromItsButtonAndItsTabListsTheServersConfigs()
        {
            // Deleting the folder first forces EnsureInstalled down its install path.
            if (Directory.Exists(GameDir))
                Directory.Delete(GameDir, true);
            EnsureInstalled();
            Assert.Equal("1.0.0.2", File.ReadAllText(Path.Combine(GameDir, "Version.txt")));
            Assert.Contains("MGame", File.ReadAllText(Path.Combine(BoxApp.Dir, "BoxFile", "MyGame.json")));
            var grid = Get<DataGridView>(Run("MGame"), "grid");
            WaitFor(() => Ui(() => grid.Rows.Count) == 2);
            // The grid must show the two config names in this order.
            Assert.Equal(new[] { "二号", "一号" }, Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value.ToString()).ToArray()));

            // A download that is no archive fails in the dialog, and the box goes on.
            var bad = new GameSetupInfo { GameName = "MBad", GamePath = "MBad", DownloadPath = GlobalData.HomeUrl + "/qr.png", VerName = "1.0" };
            // ShowDialog is posted so it does not block; CloseProgressShowing closes the dialog
            // once its list shows the failure caption.
            Main.BeginInvoke(new MethodInvoker(() => new FormProgress(bad).ShowDialog()));
            CloseProgressShowing("安装失败");
            Assert.False(File.Exists(bad.ExeFile));
        }

        [Fact]
        public void AfterLoginInstalledGamesOfTheUserGetButtonsWithTheirVersions()
        {
            EnsureInstalled();
            Ui(() =>
            {
                // Buttons and the list are cleared so that only the answer to 16003 can bring them
                // back.
                Main.ClearMyAssistItem();
                GlobalData.MyGames.Clear();
            });
            GlobalData.BoxSend(16003, string.Empty);
            WaitFor(() => Button("MGame") != null);
            Assert.Null(Button("WebGame"));
            // The button shows the installed version with a "V" prefix.
            Assert.Equal("V1.0.0.2", Ui(() => Button("MGame").LocationVer));
            Assert.Contains("MGame", File.ReadAllText(Path.Combine(BoxApp.Dir, "BoxFile", "MyGame.json")));
        }

        [Fact]
        public void OpenStartsAppMainStopEndsItAndTheMonitorMarksAProcessEndedOutside()
        {
            EnsureInstalled();
            GameList list = Run("MGame");
            // Operate on the same config toggles it: this call starts the assist, the next stops
            // it and the third starts it again.
            Ui(() => list.Operate("1"));
            Process assist = Started("1");
            // A positive RunTime shows that a start time was recorded for config 1.
            WaitFor(() => Store.SelectRemoteSingleRunData("1").RunTime > 0, 10);
            var grid = Get<DataGridView>(list, "grid");
            WaitFor(() => Ui(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["State"].Value == "运行中" && (string)r.Cells["Operate"].Value == "停止")));

            Ui(() => list.Operate("1"));
            // The stopping state is already written when Operate returns, before the process has
            // exited.
            Assert.Equal("停止中", Store.SelectRemoteSingleRunData("1").State);
            WaitFor(() => assist.HasExited);

            Ui(() => list.Operate("1"));
            // The process is killed from outside the box; the monitor must then set the stopping
            // state and clear the stored process ID to 0.
            Started("1").Kill();
            WaitFor(() => Store.SelectRemoteSingleRunData("1").State == "停止中", 10);
            Assert.Equal(0, Store.GetProcessID("1"));
        }

        [Fact]
        public void ANewerVersionFromTheServerShowsOnTheButtonAndUpdatesWhenAccepted()
        {
            EnsureInstalled();
            File.WriteAllText(Path.Combine(GameDir, "Version.txt"), "1.0.0.1");
            Answer("MessageBox", f => f.DialogResult = DialogResult.Yes);
            GlobalData.BoxSend(10024, new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("GameAssistName", "MGame") });
            WaitFor(() => Ui(() => Button("MGame").NewVer) == "1.0.0.2");
            // The accepted update rewrites Version.txt, which can take up to the longer limit of
            // 60.
            WaitFor(() => File.ReadAllText(Path.Combine(GameDir, "Version.txt")) == "1.0.0.2", 60);
        }

        /// <summary>打开目录 and 查看日志 hand a folder to the desktop shell, which Mono cannot start here.</summary>
        [Fact]
        public void TheButtonMenuClearsLogsClosesTheTabAndUninstalls()
        {
            EnsureInstalled();
            // Log and Private are created so the clear item has something to remove.
            Directory.CreateDirectory(Path.Combine(GameDir, "Log"));
            Directory.CreateDirectory(Path.Combine(GameDir, "Private"));
            Menu("MGame", "清除");
            Assert.False(Directory.Exists(Path.Combine(GameDir, "Log")));
            Assert.False(Directory.Exists(Path.Combine(GameDir, "Private")));
            GameList run = Run("MGame");
            Menu("MGame", "关闭");
            Assert.Null(Tab("MGame"));
            // Closing from the menu also drops the run from Monitor, not only the tab.
            Assert.DoesNotContain(run, Monitor.Instance.AssistRuns);

            // Without the store's template the tab cannot be built: none is left, and no run is registered.
            string template = Path.Combine(BoxApp.Dir, "BoxFile", "PlugInterface");
            // The template is moved away for this part only; finally moves it back so later tests
            // can build tabs again.
            File.Move(template, template + ".away");
            try
            {
                int runs = Monitor.Instance.AssistRuns.Count;
                Press("MGame", MouseButtons.Left);
                Assert.Null(Tab("MGame"));
                Assert.Equal(runs, Monitor.Instance.AssistRuns.Count);
            }
            finally
            {
                File.Move(template + ".away", template);
            }

            // Answer is registered before the menu click so the uninstall question is answered
            // Yes.
            Answer("MessageBox", f => f.DialogResult = DialogResult.Yes);
            Menu("MGame", "卸载");
            WaitFor(() => Button("MGame") == null, 30);
            Assert.False(Directory.Exists(GameDir));
            Assert.DoesNotContain(GlobalData.MyGames, n => n.GameName == "MGame");

            // Its folder already gone, a listed game's uninstall reports the failure, and the box goes on.
            AddGame("MGame", GlobalData.HomeUrl + "/Download/MGame.zip", "1.0.0.2");
            Answer("MessageBox", f => f.DialogResult = DialogResult.Yes);
            // leaveOpen is needed because this uninstall opens a FormProgress, which
            // CloseProgressShowing closes after the failure caption appears.
            Menu("MGame", "卸载", true);
            CloseProgressShowing("卸载失败");
            // After the failed uninstall the game keeps its button.
            Assert.NotNull(Button("MGame"));
        }

        [Fact]
        public void ClosingForReopenKillsTheRunningConfigsAndRecordsThem()
        {
            EnsureInstalled();
            GameList run = Run("MGame");
            Ui(() => run.Operate("2"));
            Process assist = Started("2");
            // With true, the configs still running are written to MGameReOpen.txt; only config 2
            // runs here, so the file holds "2".
            Main.CloseCurrSetupAssist("MGame", true);
            WaitFor(() => assist.HasExited);
            Assert.Equal("2", File.ReadAllText(Path.Combine(BoxApp.Dir, "BoxFile", "MGameReOpen.txt")).Trim());
            Assert.DoesNotContain(run, Monitor.Instance.AssistRuns);
            Assert.Null(Tab("MGame"));
        }

        [Fact]
        public void APlatformGameListsItsPlatformsAndInstallsOneBeforeStartingIt()
        {
            string dir = Path.Combine(BoxApp.Dir, "WebGame");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            // An empty download path is given; the platform list comes from the run's private
            // platforms field, read through Get.
            AddGame("WebGame", string.Empty, "1.0");
            Press("WebGame", MouseButtons.Left);
            WaitFor(() => Run("WebGame") != null && Get<List<GameUrl>>(Run("WebGame"), "platforms").Count == 1);
            GameUrl platform = Get<List<GameUrl>>(Run("WebGame"), "platforms")[0];
            Assert.Equal("平台A", platform.Name);

            // StartPlatform is posted because it installs the platform before starting it and may
            // show dialogs.
            Main.BeginInvoke(new MethodInvoker(() => Run("WebGame").StartPlatform(platform)));
            string exe = Path.Combine(dir, "平台A", "GameClient.exe");
            WaitFor(() => File.Exists(exe), 30);
            // The client is found by reading each process's /proc cmdline file; where /proc does
            // not exist, File.Exists fails and no process is ever found.
            Func<Process> client = () => Process.GetProcesses().FirstOrDefault(p => File.Exists("/proc/" + p.Id + "/cmdline") && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("GameClient.exe"));
            WaitFor(() => client() != null, 30);
            client().Kill();
        }

        [Fact]
        public void CopyDataReportsFromARunningToolUpdateItsRow()
        {
            EnsureInstalled();
            // Each report carries the game name in UserPassword; the StartTime report alone makes
            // the stored state the running one.
            SendCopyData(UpdateType.StartTime, new AssistRunData { Index = "2", ProcessID = 4242, UserPassword = "MGame" });
            Assert.Equal("运行中", Store.SelectRemoteSingleRunData("2").State);
            SendCopyData(UpdateType.ProcessID, new AssistRunData { Index = "2", ProcessID = 4343, MainHandle = 7, UserPassword = "MGame" });
            Assert.Equal(4343, Store.GetProcessID("2"));
            // SaveConfig changes Name and Account and NewMsg sets RoleName and AssistInfo, so the
            // final row must carry values from both reports.
            SendCopyData(UpdateType.SaveConfig, new AssistRunData { Index = "2", Name = "新名", Account = "acc9", Server = "5", UrlName = "M玩", FunctionVer = "V2", UserPassword = "MGame" });
            SendCopyData(UpdateType.NewMsg, new AssistRunData { Index = "2", ProcessID = 4343, RoleName = "角色甲", AssistInfo = "打怪中", UserPassword = "MGame" });
            var row = Store.SelectRemoteSingleRunData("2");
            Assert.Equal(new[] { "新名", "acc9", "角色甲", "打怪中" }, new[] { row.Name, row.Account, row.RoleName, row.AssistInfo });
            // The row is stopped again so later tests do not see config 2 as running.
            Store.UpdateStop("2");
        }

        [Fact]
        public void SwitchingTabsHighlightsTheGameAndTheTabCloseButtonRemovesTheRun()
        {
            EnsureInstalled();
            var tabs = Get<TabControl>(Main, "MTab");
            Ui(() => tabs.SelectedIndex = 0);
            // The game's button is 235 wide while the first tab is selected and 225 while its own
            // tab is selected.
            Assert.Equal(235, Ui(() => Button("MGame").Width));
            Ui(() => tabs.SelectedTab = Tab("MGame"));
            Assert.Equal(225, Ui(() => Button("MGame").Width));
            GameList run = Run("MGame");
            // Focus returning true shows the grid is shown and can take focus.
            Assert.True(Ui(() => Get<DataGridView>(run, "grid").Focus()));
            // The private click handler is invoked through Call, as the tab's close button would.
            Ui(() => Call(Main, "btnCloseTabPage_Click", null, EventArgs.Empty));
            Assert.Null(Tab("MGame"));
            Assert.DoesNotContain(run, Monitor.Instance.AssistRuns);
        }

        [Fact]
        public void ADownloadLinkFetchesItsFile()
        {
            // The download lands under BoxApp.Dir in Download, under the file name taken from the
            // URL.
            string file = Path.Combine(BoxApp.Dir, "Download", "qr.png");
            if (File.Exists(file))
                File.Delete(file);
            Main.BeginInvoke(new MethodInvoker(() => new FormDownload("二维码", GlobalData.HomeUrl + "/qr.png").ShowDialog()));
            try
            {
                WaitFor(() => File.Exists(file) && new FileInfo(file).Length > 0);
            }
            finally
            {
                // finally closes every open FormDownload, even when the wait times out.
                Ui(() => Application.OpenForms.OfType<FormDownload>().ToList().ForEach(f => f.Close()));
            }
        }
    }
}

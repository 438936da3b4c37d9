/*
 * Shows one game's tab as a grid with an Operate button column. Assist games, whose name starts
 * with "M", list the configs in the run-data store. Each row's button starts or ends that config's
 * assist process. Other games list the platforms from the last LoadPlatforms, and each row's
 * button installs the platform if needed and starts it. Every store access opens a new DBHelp on
 * Info's file. Every change ends in RefreshList, which rebuilds the grid on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PriraRo.Web.UI;
using PriraRo.Web.UI.Game;
using PriraRo.Web.Vo;
using SelveRel.DBHelper;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace PriraRo.Web.Controls
{
    /// <summary>
    /// 一个游戏的选项卡：辅助（M 开头）列出运行库中的配置，可打开或停止；其他游戏列出平台，可安装并开始
    /// </summary>
    public class GameList : UserControl
    {
        private readonly DataGridView grid;
        /// <summary>
        /// This starts empty, so a platform tab shows no rows until LoadPlatforms fills it.
        /// </summary>
        private List<GameUrl> platforms = new List<GameUrl>();

        public GameList(GameSetupInfo info)
        {
            Info = info;
            grid = new DataGridView()
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.Color.White
            };
            if (IsAssist)
            {
                grid.Columns.Add("Index", "编号");
                grid.Columns.Add("Name", "名称");
                grid.Columns.Add("Account", "帐号");
                grid.Columns.Add("Server", "区服");
                grid.Columns.Add("RoleName", "角色");
                grid.Columns.Add("State", "状态");
                grid.Columns.Add("RunTime", "运行时间");
            }
            else
            {
                grid.Columns.Add("Name", "平台");
            }
            // The Operate column is always added last, after the columns chosen above.
            grid.Columns.Add(new DataGridViewButtonColumn() { Name = "Operate", HeaderText = "操作" });
            grid.CellContentClick += Grid_CellContentClick;
            Controls.Add(grid);
            RefreshList();
        }

        public GameSetupInfo Info { get; private set; }

        private bool IsAssist
        {
            // For example, a game named "MX" is treated as an assist, and "XM" is not.
            get { return Info.GameName.StartsWith("M"); }
        }

        private DBHelp Store
        {
            // Each read builds a new helper, so no connection state is kept between calls.
            get { return new DBHelp(Info.DbFile, Info.GameName); }
        }

        /// <summary>
        /// 服务器上的配置（21006）写入运行库
        /// </summary>
        public void LoadConfigs(ServiceRetData result)
        {
            if (!IsAssist || result.Data == null || result.Data.Tables.Count == 0)
                return;
            // Only the first table is read. Its rows become DefaultConfig objects, which are
            // inserted into the store before the grid is refreshed.
            List<IConfig> configs = result.Data.Tables[0].ToJson().FromJsonTo<List<DefaultConfig>>().Cast<IConfig>().ToList();
            Store.InserRunData(configs);
            RefreshList();
        }

        /// <summary>
        /// 游戏的平台（26004）
        /// </summary>
        public void LoadPlatforms(ServiceRetData result)
        {
            if (result.Data == null || result.Data.Tables.Count == 0)
                return;
            platforms = result.Data.Tables[0].ToJson().FromJsonTo<List<GameUrl>>();
            RefreshList();
        }

        public void RefreshList()
        {
            if (InvokeRequired)
            {
                // Server replies can arrive off the UI thread. This posts the refresh to the
                // control's thread and returns.
                BeginInvoke(new MethodInvoker(RefreshList));
                return;
            }
            grid.Rows.Clear();
            if (IsAssist)
            {
                foreach (IAssistRunData row in Store.SelectRunData())
                {
                    // The eight values fill the eight columns in order, and Operate comes from the
                    // store. RunTime is in seconds, so 3725 is shown as "01:02:05".
                    grid.Rows.Add(row.Index, row.Name, row.Account, row.Server, row.RoleName, row.State, TimeSpan.FromSeconds(row.RunTime).ToString(), row.Operate);
                }
            }
            else
            {
                foreach (GameUrl platform in platforms)
                {
                    // Rows are added in list order, so a row index is also that platform's index
                    // in the list.
                    grid.Rows.Add(platform.Name, "开始游戏");
                }
            }
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header (row -1) or on any column but Operate is ignored.
            if (e.RowIndex < 0 || grid.Columns[e.ColumnIndex].Name != "Operate")
                return;
            if (IsAssist)
                Operate(grid.Rows[e.RowIndex].Cells["Index"].Value.ToString());
            else
                StartPlatform(platforms[e.RowIndex]);
        }

        /// <summary>
        /// 打开：为该配置启动辅助；运行中：结束辅助进程
        /// </summary>
        public void Operate(string configID)
        {
            DBHelp store = Store;
            if (store.CheckRun(configID))
            {
                try
                {
                    // The process ID comes from the store. If no such process exists,
                    // GetProcessById throws ArgumentException, which is ignored, so the row is
                    // still marked stopped.
                    Process.GetProcessById(store.GetProcessID(configID)).Kill();
                }
                catch (ArgumentException)
                {
                }
                store.UpdateStop(configID);
            }
            else
            {
                // The row is marked as starting before the launch, so the refresh below already
                // shows the new state.
                store.UpdateStarting(configID);
                GameProcess.StartAssist(Info, configID);
            }
            RefreshList();
        }

        /// <summary>
        /// 开始平台的游戏，没有安装时先安装
        /// </summary>
        public void StartPlatform(GameUrl platform)
        {
            if (!File.Exists(GameProcess.PlatformExe(Info, platform)))
            {
                new FormSetupWxplay(Info, platform).ShowDialog();
            }
            // The file is checked again so that a closed or failed install dialog does not lead to
            // a start.
            if (File.Exists(GameProcess.PlatformExe(Info, platform)))
            {
                GameProcess.StartPlatform(Info, platform);
            }
        }
    }
}

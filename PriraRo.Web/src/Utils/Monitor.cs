/*
 * Runs one background thread that checks every registered game tab once a second. In each tab's
 * run database, a monitored helper run whose process ID no longer belongs to a running process
 * gets its rows marked aborted. The tab's list is then refreshed. Callers add tabs to AssistRuns
 * and call StartWatch on the single shared instance; further calls while it runs do nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PriraRo.Web.Controls;
using SelveRel.DBHelper;
using SelveRel.Interface;
using SelveRel.Utils;

namespace PriraRo.Web.Utils
{
    /// <summary>
    /// 监视打开的游戏：每秒把进程已结束的配置标记为停止，并刷新各选项卡
    /// </summary>
    public class Monitor
    {
        private static readonly Monitor instance = new Monitor();

        public static Monitor Instance
        {
            get { return instance; }
        }

        public List<GameList> AssistRuns { get; } = new List<GameList>();

        public bool IsRunning { get; private set; }

        public void StartWatch()
        {
            if (IsRunning)
                return;
            IsRunning = true;
            // A background thread, so it does not keep the process alive after the main window
            // exits.
            new Thread(Watch) { IsBackground = true, Name = "Monitor" }.Start();
        }

        private void Watch()
        {
            while (IsRunning)
            {
                Thread.Sleep(1000);
                // Iterates over a copy, so tabs added or removed during a pass do not break the
                // foreach.
                foreach (GameList run in AssistRuns.ToArray())
                {
                    try
                    {
                        if (run == null)
                            continue;
                        // Without a run database the marking is skipped, but the list is still
                        // refreshed.
                        if (File.Exists(run.Info.DbFile))
                        {
                            DBHelp store = new DBHelp(run.Info.DbFile, run.Info.GameName);
                            foreach (IAssistRunData row in store.SelectRunData())
                            {
                                if (row.IsMonitor && row.ProcessID > 0 && !IsAlive(row.ProcessID))
                                {
                                    store.UpdateAbortByProcessID(row.ProcessID);
                                }
                            }
                        }
                        run.RefreshList();
                    }
                    catch (Exception ex)
                    {
                        // Errors are caught per tab, so one failing tab stops neither the others
                        // nor the loop.
                        LogUtil.WriteErrLog("Monitor", ex.ToString());
                    }
                }
            }
        }

        private static bool IsAlive(int processID)
        {
            try
            {
                // GetProcessById throws ArgumentException when no process has that ID, which
                // counts as not alive.
                return !Process.GetProcessById(processID).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}

/*
 * The assist's worker. It is named in SelveRel.AssistFoundation, where MainForm looks for it, but is
 * compiled into AppMain because its work is AppMain's own: while the program runs it renews the
 * session's monitoring heartbeat and reports the process to the box's run-data store.
 */
using System;
using System.Threading;
using AppMain.Assist;

namespace SelveRel.AssistFoundation
{
    /// <summary>
    /// 辅助的工作线程：每隔 Interval 更新监控心跳（Record.ThreadHeartLastTime）并写入运行数据（UpdateTimeAndInfo）
    /// </summary>
    public class MainThread
    {
        private static readonly MainThread instance = new MainThread();

        public static MainThread Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 心跳间隔
        /// </summary>
        public static readonly TimeSpan Interval = TimeSpan.FromSeconds(1);

        private readonly ManualResetEvent stop = new ManualResetEvent(false);
        private Thread thread;

        /// <summary>
        /// 启动工作线程（已启动时不再启动）
        /// </summary>
        public void Start()
        {
            lock (stop)
            {
                if (thread != null)
                {
                    return;
                }
                stop.Reset();
                thread = new Thread(Run) { IsBackground = true, Name = "MainThread" };
                thread.Start();
            }
        }

        /// <summary>
        /// 停止工作线程并等它结束
        /// </summary>
        public void Stop()
        {
            Thread running;
            lock (stop)
            {
                running = thread;
                thread = null;
                stop.Set();
            }
            if (running != null)
            {
                running.Join();
            }
        }

        private void Run()
        {
            do
            {
                AssistCenter center = GlobalData.assistCenter;
                if (center != null && center.MyConfig != null)
                {
                    center.Record.ThreadHeartLastTime = DateTime.Now;
                    center.utils.UpdateTimeAndInfo();
                }
            }
            while (!stop.WaitOne(Interval));
        }
    }
}

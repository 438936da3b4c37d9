/*
 * Keeps the box's server link alive on one background thread. The thread ticks once a second.
 * While logged on, it retries a lost connection every 5 ticks and sends message 90000 every 30
 * ticks. StartTask and StopTask only flip a flag that the loop reads.
 */
using System;
using System.Threading;
using PriraRo.Web.Utils;
using SelveRel.BoxClient;
using SelveRel.Utils;

namespace PriraRo.Web.Calc
{
    /// <summary>
    /// 盒子的后台检测线程：登录后保持与服务器的心跳（90000），连接断开时重新连接
    /// </summary>
    public class MainAntiInter
    {
        private static readonly MainAntiInter instance = new MainAntiInter();

        public static MainAntiInter Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// This is volatile so that a StopTask call from another thread is seen by the loop on its
        /// next check.
        /// </summary>
        private volatile bool isRunning;

        public void StartTask()
        {
            if (isRunning)
                return;
            isRunning = true;
            new Thread(Run) { IsBackground = true, Name = "MainAntiInter" }.Start();
        }

        public void StopTask()
        {
            isRunning = false;
        }

        private void Run()
        {
            // The counter keeps counting while logged out, so the first heartbeat after login
            // comes at the next multiple of 30, for example tick 60.
            int second = 0;
            while (isRunning)
            {
                // The sleep comes first, so the first check happens one second after start. After
                // StopTask the thread ends within about a second and is not joined.
                Thread.Sleep(1000);
                second++;
                try
                {
                    BoxSocketClient client = GlobalData.client;
                    if (!GlobalData.IsLogon || client == null)
                        continue;
                    if (!client.Connected)
                    {
                        // 每 5 秒重连一次，沿用原来的问候信息（含用户名）
                        if (second % 5 == 0)
                            Reconnect(client);
                    }
                    else if (second % 30 == 0)
                    {
                        GlobalData.BoxSend(90000, string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and the loop goes on with the next tick.
                    LogUtil.WriteErrLog("MainAntiInter", ex.ToString());
                }
            }
        }

        private static void Reconnect(BoxSocketClient old)
        {
            BoxSocketClient client = new BoxSocketClient(GlobalData.clientName, GlobalData.localUser.ServerIP, GlobalData.localUser.ServerPort, old.Welcom);
            client.OnRecved += GlobalData.OnRecved_Global;
            client.Connect();
            if (client.Connected)
            {
                // The old client is replaced only when the new one has connected. Otherwise the
                // old one stays, and another retry comes 5 ticks later.
                GlobalData.client = client;
            }
        }
    }
}

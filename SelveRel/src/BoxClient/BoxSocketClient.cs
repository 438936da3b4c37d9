using System;
using System.Net.Sockets;
using System.Threading;
using SelveRel.Utils;

namespace SelveRel.BoxClient
{
    /// <summary>
    /// 盒子服务器的 TCP 客户端：连接后先发送问候信息，然后在后台线程接收消息并引发 OnRecved
    /// </summary>
    public class BoxSocketClient
    {
        private const int WelcomCode = 10000;

        public delegate void OnRecvedHandle(object sender, MessagePackage e);

        /// <summary>
        /// 收到服务器消息（在接收线程上引发）
        /// </summary>
        public event OnRecvedHandle OnRecved;

        private readonly object sendLock = new object();
        private TcpClient client;
        private NetworkStream stream;
        private volatile bool connected;

        public BoxSocketClient(string clientName, string ip, int port, WelcomInfo welcom)
        {
            ClientName = clientName;
            ServerIP = ip;
            ServerPort = port;
            Welcom = welcom;
        }

        public BoxSocketClient(string ip, int port, WelcomInfo welcom)
            : this(welcom.UserName, ip, port, welcom)
        {
        }

        public string ClientName { get; set; }

        private string ServerIP { get; set; }

        private int ServerPort { get; set; }

        public WelcomInfo Welcom { get; set; }

        public bool Connected
        {
            get { return connected; }
        }

        /// <summary>
        /// 连接一次，失败时写日志
        /// </summary>
        public void Connect()
        {
            try
            {
                Open(new TcpClient(ServerIP, ServerPort));
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrLog("Connect " + ServerIP + ":" + ServerPort, ex.Message);
            }
        }

        /// <summary>
        /// 每秒重试一次，最多 10 秒
        /// </summary>
        public void MyConnect()
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!connected)
            {
                TcpClient tcp = new TcpClient();
                try
                {
                    IAsyncResult ar = tcp.BeginConnect(ServerIP, ServerPort, null, null);
                    if (ar.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(3)) && tcp.Connected)
                    {
                        tcp.EndConnect(ar);
                        Open(tcp);
                        return;
                    }
                    tcp.Close();
                }
                catch (Exception ex)
                {
                    tcp.Close();
                    if (DateTime.Now >= end)
                    {
                        LogUtil.WriteErrLog("MyConnect " + ServerIP + ":" + ServerPort, ex.Message);
                    }
                }
                if (DateTime.Now >= end)
                {
                    return;
                }
                Thread.Sleep(1000);
            }
        }

        private void Open(TcpClient tcp)
        {
            client = tcp;
            stream = tcp.GetStream();
            connected = true;
            Send(BMessage.GetBytes(ClientName, WelcomCode, Welcom, false));
            Thread receive = new Thread(Receive) { IsBackground = true, Name = "BoxSocketClient" };
            receive.Start(stream);
        }

        private void Receive(object state)
        {
            NetworkStream ns = (NetworkStream)state;
            try
            {
                MessagePackage package;
                while ((package = BMessage.ReadPackage(ns)) != null)
                {
                    try
                    {
                        if (OnRecved != null)
                        {
                            OnRecved(this, package);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtil.WriteErrLog("OnRecved " + package.Code, ex.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
            if (ns == stream)
            {
                connected = false;
            }
        }

        public void Send(byte[] data)
        {
            try
            {
                lock (sendLock)
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex)
            {
                connected = false;
                LogUtil.WriteErrLog("Send", ex.Message);
            }
        }

        /// <summary>
        /// 断开连接（先通知对方不再发送）
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (client != null && client.Connected)
                {
                    client.Client.Shutdown(SocketShutdown.Both);
                }
            }
            catch
            {
            }
            CloseClientSocket();
        }

        public void CloseClientSocket()
        {
            connected = false;
            try
            {
                if (client != null)
                {
                    client.Close();
                }
            }
            catch
            {
            }
        }
    }
}

/*
 * Holds the box's process-wide state as static properties: loaded settings, installed games, login
 * state, the socket client and the tab opened last. BoxSend packs a request with the client name
 * the server assigned. OnRecved_Global decodes each reply and routes it by message code to the
 * login form, the main form or curRun. Replies that touch forms or MyGames are run on the main
 * form's thread through Invoke, which waits for them to finish. client, clientName and boxConfig
 * must be set before BoxSend is called, and curRun before replies 21006 or 26004 arrive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PriraRo.Web.Controls;
using PriraRo.Web.UI;
using PriraRo.Web.Vo;
using SelveRel.BoxClient;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace PriraRo.Web.Utils
{
    /// <summary>
    /// 盒子的全局数据
    /// </summary>
    public static class GlobalData
    {
        /// <summary>
        /// Only IsAllowAutoLogin starts true; every other flag starts false and every reference
        /// starts null until assigned.
        /// </summary>
        static GlobalData()
        {
            IsAllowAutoLogin = true;
        }

        /// <summary>
        /// 盒子名称（程序文件名）
        /// </summary>
        public static string BoxName { get; set; }

        /// <summary>
        /// Takes the running executable's name without extension, e.g. ...\Box.exe gives Box; it
        /// does not assign BoxName.
        /// </summary>
        public static string ReadBoxName()
        {
            return Path.GetFileNameWithoutExtension(Application.ExecutablePath);
        }

        public static LocalUser localUser { get; set; }

        public static BoxConfig boxConfig { get; set; }

        /// <summary>
        /// 已安装的游戏
        /// </summary>
        public static List<GameSetupInfo> MyGames { get; set; }

        public static bool IsLogon { get; set; }

        public static UserInfo CurrentUser { get; set; }

        public static string HomeUrl
        {
            get { return "http://www.priraro.example:8066"; }
        }

        public static string MyHomeUrl
        {
            get { return HomeUrl + "/mastbox/message/"; }
        }

        public static BoxSocketClient client { get; set; }

        /// <summary>
        /// 服务器分配的客户端名称（20037）
        /// </summary>
        public static string clientName { get; set; }

        /// <summary>
        /// 登录二维码
        /// </summary>
        public static Image wxImage { get; set; }

        public static bool IsAllowAutoLogin { get; set; }

        /// <summary>
        /// 服务器拒绝了登录，停止等待
        /// </summary>
        public static bool IsCancel { get; set; }

        /// <summary>
        /// 最近打开的游戏选项卡
        /// </summary>
        public static GameList curRun { get; set; }

        public static bool IsNF45
        {
            get { return VerTools.IsNF45(); }
        }

        /// <summary>
        /// 向服务器发送数据（XP 兼容模式不压缩）
        /// </summary>
        public static void BoxSend(int code, object value)
        {
            // Compression is on unless XP compatibility is set; client and boxConfig must be
            // non-null here.
            client.Send(BMessage.GetBytes(clientName, code, value, !boxConfig.IsXp2W));
        }

        /// <summary>
        /// 把服务器的回复交给对应的处理
        /// </summary>
        public static void OnRecved_Global(object sender, MessagePackage e)
        {
            // A null package is ignored, and so is a reply that BMessage turns into a null result.
            if (e == null)
                return;
            try
            {
                ServiceRetData ret = BMessage.GetResult(e.ClientName, e.Data, e.Is7z);
                if (ret == null)
                    return;
                FormLogin login = FormMain.Instance.m_FormLogin;
                // A negative result code shows the server message and sets IsCancel. The reply
                // still goes on to its code's handler below.
                if (ret.Code < 0)
                {
                    FormMain.Instance.ShowInfo(ret.Message);
                    IsCancel = true;
                }
                switch (e.Code)
                {
                    // Login replies reach the login form only while it exists; otherwise they are
                    // dropped.
                    case 20000:
                        if (login != null)
                            login.P20000(ret);
                        break;
                    case 20037:
                        if (login != null)
                            login.P20037(ret);
                        break;
                    case 26002:
                        if (login != null)
                        {
                            login.P26002(ret);
                            // 登录成功，关闭登录窗口，FormMain.Login 继续
                            if (IsLogon)
                                login.Invoke(new MethodInvoker(login.Close));
                        }
                        break;
                    case 26003:
                        // MyGames 只在界面线程上修改
                        FormMain.Instance.Invoke(new MethodInvoker(() =>
                        {
                            FormMain.Instance.CreateMyAssistItem(ret);
                            UserTools.WriteMyGame(MyGames);
                        }));
                        break;
                    case 20024:
                        // Only the first VerInfo row is read; a missing table or row throws and
                        // ends in the catch below.
                        DataRow row = ret.Data.Tables["VerInfo"].Rows[0];
                        VerInfo ver = new VerInfo() { ID = row["ID"].ToStringByCheck(), GameAssistName = row["GameAssistName"].ToStringByCheck(), Ver = row["Ver"].ToStringByCheck() };
                        // Versions for games that are not in MyGames are ignored.
                        GameSetupInfo game = MyGames.Find(n => n.GameName == ver.GameAssistName);
                        if (game == null)
                            break;
                        // The version label is updated for every installed match. The update
                        // prompt follows only when the string comparison puts the server version
                        // after MyVer, e.g. "1.3" after "1.2". An empty MyVer (no Version.txt)
                        // sorts before any non-empty version.
                        FormMain.Instance.UpdateVerString(ver);
                        // 服务器上的版本比已安装的新
                        if (ver.Ver.CompareTo(game.MyVer) > 0)
                            FormMain.Instance.UpdateVer(ver);
                        break;
                    case 21006:
                        // 在界面线程上处理，此时打开选项卡的 curRun 已经设好
                        FormMain.Instance.Invoke(new MethodInvoker(() => curRun.LoadConfigs(ret)));
                        break;
                    case 26004:
                        // As with 21006, a null curRun makes the delegate throw; Invoke passes
                        // that exception back here, where it is logged.
                        FormMain.Instance.Invoke(new MethodInvoker(() => curRun.LoadPlatforms(ret)));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while decoding or handling is logged rather than thrown back to the
                // caller.
                LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
            }
        }
    }
}

/*
 * Static state shared by the whole program: the open-game settings, user, database helper, game
 * URL and price lists, the current AssistCenter, the cookie string and paths. GameUrlList,
 * MPlayers and WXMessageList create an empty collection on first read. Assigning null to one of
 * them makes the next read create a new empty collection. CommonInfoIsLoaded tells whether the URL
 * list, the price list and the session config have all been filled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using AppMain.Configure;
using AppMain.UI;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.DBHelper;

namespace AppMain.Assist
{
    public static class GlobalData
    {
        
        public static OpenGameInfo OpenInfo { get; set; }

        public static string GameName { get; set; }

        private static List<GameUrl> _GameUrlList;

        /// <summary>
        /// 登录使用的db对象
        /// </summary>
        public static DBHelp dbHelp { get; set; }

        /// <summary>
        /// Reads the main form's window handle on the UI thread, cast to Int32, each time it is used.
        /// </summary>
        public static Int32 MainHandle { get { return (Int32)(IntPtr)MainForm.Instance.Invoke(new Func<IntPtr>(() => MainForm.Instance.Handle)); } }

        /// <summary>
        /// 用户信息
        /// </summary>
        public static IUserInfo MUser { get; set; }

        public static List<GameUrl> GameUrlList
        {
            get
            {
                if (_GameUrlList == null)
                {
                    _GameUrlList = new List<GameUrl>();
                }
                return _GameUrlList;
            }
            set { _GameUrlList = value; }
        }

        /// <summary>
        /// 价格信息
        /// </summary>
        public static List<IAssistPrice> AssistPrices { get; set; }

        private static List<string> _MPlayers;

        public static List<string> MPlayers
        {
            get
            {
                if (_MPlayers == null)
                {
                    _MPlayers = new List<string>();
                }
                return _MPlayers;
            }
            set { _MPlayers = value; }
        }

        public static AssistCenter assistCenter { get; set; }

        /// <summary>
        /// Returns a new Process object for the current process on every read.
        /// </summary>
        public static Process porcess
        {
            get
            {
                return Process.GetCurrentProcess();                
            }
        }

        private static Dictionary<string, List<string>> _WXMessageList;

        public static Dictionary<string, List<string>> WXMessageList
        {
            get
            {
                if (_WXMessageList == null)
                {
                    _WXMessageList = new Dictionary<string, List<string>>();
                }
                return  _WXMessageList;
            }
            set { _WXMessageList = value; }
        }


        public static bool CommonInfoIsLoaded
        {
            get
            {
                // For example, one game URL and one price with a loaded config gives true, while
                // an empty price list gives false even when everything else is set.
                if (GlobalData.GameUrlList == null || GlobalData.AssistPrices == null || GlobalData.assistCenter == null || GlobalData.assistCenter.MyConfig == null)
                {
                    return false;
                }
                else
                {
                    return GlobalData.GameUrlList.Count > 0 && GlobalData.AssistPrices.Count > 0 && GlobalData.assistCenter.MyConfig != null;
                }
            }
        }

        /// <summary>
        /// Only code in this assembly can set it; AssistUtils.P22017 fills it from the CS column of
        /// the config reply.
        /// </summary>
        public static string CookieString { get; internal set; }

        public static string AppPath { get; set; }

        public static string BrowserPath { get; set; }
    }
}

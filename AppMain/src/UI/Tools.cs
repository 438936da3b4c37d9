/*
 * Writes task and error logs and copies server result tables into GlobalData. It also swaps the
 * assist window for a new one. Task logs always go to the debug log, and they reach the main
 * form's status text only once MainForm.Instance exists.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AppMain.Assist;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace AppMain.UI
{
    /// <summary>
    /// 辅助的公共方法：任务日志、错误日志、服务器公共数据和用户信息的处理、重启辅助窗口
    /// </summary>
    public static class Tools
    {
        #region 日志
        /// <summary>
        /// 任务日志：写入调试日志，并显示在主窗口状态栏
        /// </summary>
        public static void WriteTaskLog(string info)
        {
            WriteTaskLog(info, string.Empty);
        }

        public static void WriteTaskLog(string title, string info)
        {
            // With title "重启辅助" and info "x" the text is "重启辅助：x". An empty or null info leaves
            // only the title.
            string text = string.IsNullOrEmpty(info) ? title : title + "：" + info;
            LogUtil.WriteDebugLog(text);
            if (MainForm.Instance != null)
            {
                MainForm.Instance.DebugInfo(text);
            }
        }

        public static void WriteErrLog(string message, string detail)
        {
            LogUtil.WriteErrLog(message, detail);
        }
        #endregion

        #region 服务器数据
        /// <summary>
        /// 用户信息（表 UserInfo）：更新当前用户的代理编码
        /// </summary>
        public static void P20015(ServiceRetData result)
        {
            // This returns when there is no data, no table or no row. Only the first row of the
            // first table is used.
            if (result.Data == null || result.Data.Tables.Count == 0 || result.Data.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow row = result.Data.Tables[0].Rows[0];
            GlobalData.MUser.UserAgent = row["UserAgent"].ToStringByCheck();
        }

        /// <summary>
        /// 辅助公共数据：游戏地址（表 GameUrl）和价格（表 AssistPrice）
        /// </summary>
        public static void P29001(ServiceRetData result)
        {
            if (result.Data == null)
            {
                return;
            }
            // These replace both lists outright. The tables are read by name, so the reply must
            // contain both GameUrl and AssistPrice.
            GlobalData.GameUrlList = result.Data.Tables["GameUrl"].ToJson().FromJsonTo<List<GameUrl>>();
            GlobalData.AssistPrices = new List<IAssistPrice>(result.Data.Tables["AssistPrice"].ToJson().FromJsonTo<List<AssistPrice>>());
        }
        #endregion

        #region 辅助窗口
        /// <summary>
        /// 用新的辅助窗口替换当前的，并重新打开游戏
        /// </summary>
        public static void RestartAssistForm(string reason)
        {
            WriteTaskLog("重启辅助", reason);
            // The old form is captured before CreateAssistFormInvoke replaces
            // MainForm.mAssistForm. It is then disposed on the UI thread, and OpenGame is called
            // on the new form.
            AssistForm old = MainForm.mAssistForm;
            MainForm.Instance.CreateAssistFormInvoke();
            if (old != null)
            {
                MainForm.Instance.Invoke(new MethodInvoker(old.Dispose));
            }
            MainForm.mAssistForm.OpenGame();
        }
        #endregion
    }
}

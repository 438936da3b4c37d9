/*
 * Saves and reloads the session's configuration and handles the server replies about it.
 * SaveConfig writes MyConfig as JSON to local storage and sends it to the server. The P-numbered
 * handlers take ServiceRetData replies: one loads a config and cookie string, one reports a save
 * result, and one picks the price entry for the configured version. The Update methods push
 * process and config details through GlobalData.dbHelp.
 */
using System;
using System.Linq;
using AppMain.Configure;
using AppMain.UI;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace AppMain.Assist
{
    public class AssistUtils
    {
        public AssistCenter assistCenter { get; set; }

        public AssistUtils(AssistCenter assistCenter)
        {
            this.assistCenter = assistCenter;
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public void SaveConfig()
        {
            // Copies the account fields into a new AssistUse and serializes the whole MyConfig
            // into ConfigFile. The same JSON is stored locally under ConfigID and sent with code
            // 10018.
            var assistUse = new AssistUse
            {
                UserName = assistCenter.assistUse.UserName,
                BoxName = assistCenter.assistUse.BoxName,
                GameAssistName = assistCenter.assistUse.GameAssistName,
                ConfigID = assistCenter.assistUse.ConfigID,
                FunctionVer = assistCenter.assistUse.FunctionVer,
                ConfigFile = assistCenter.MyConfig.ToJson()
            };
            LocalStoreUtils.WriteFile(assistUse.ConfigID, assistUse.ConfigFile);
            MainForm.Instance.BoxSend(10018, assistUse);
        }

        public void P22017(ServiceRetData result)
        {
            if (result.Data == null)
                return;
            // Assumes the reply holds at least one table with one row. An empty ConfigFile keeps
            // the current MyConfig, while the CS column always replaces GlobalData.CookieString.
            var configFile = result.Data.Tables[0].Rows[0]["ConfigFile"].ToString();
            if (!string.IsNullOrEmpty(configFile))
            {
                assistCenter.MyConfig = configFile.FromJsonTo<Config>();
            }
            GlobalData.CookieString = result.Data.Tables[0].Rows[0]["CS"].ToString();           
        }

        public void P20018(ServiceRetData result)
        {
            if (result == null)
                return;
            if (MainForm.Instance.m_ConfigForm != null)
            {
                // Code 0 means the save succeeded, and any other code shows the failure text.
                // Nothing is shown when the config form is not open.
                if (result.Code == 0)
                    MainForm.Instance.m_ConfigForm.ShowInfo("已成功保存配置!");
                else
                    MainForm.Instance.m_ConfigForm.ShowInfo("保存配置失败！");
            }
        }
        
        public void P20016(ServiceRetData result)
        {
            // Needs GlobalData.AssistPrices to be loaded. When no entry has an ID equal to
            // FunctionVer, CurrentPrices is left null and a task log entry is written.
            assistCenter.CurrentPrices = GlobalData.AssistPrices.Find(n => n.ID == assistCenter.MyConfig.FunctionVer);
            if (assistCenter.CurrentPrices == null)
            {
                Tools.WriteTaskLog("设置出错", "未找到您所指定的版本，请检查设置，指定正确的运行版本！");
                return;
            }
        }

        public void UpdateTimeAndInfo()
        {        
            // Every exception from the database call is swallowed here and in the two methods
            // below, so a failed update never reaches the caller.
            try
            {
                GlobalData.dbHelp.UpdateTimeAndInfo(assistCenter.MyConfig.Index, GlobalData.porcess.Id, assistCenter.MyConfig.Name, string.Empty, GlobalData.MainHandle);
            }
            catch
            {
            }
        }

        public void UpdateProcessID()
        {
            try
            {
                GlobalData.dbHelp.UpdateProcessID(assistCenter.MyConfig.Index, GlobalData.porcess.Id, GlobalData.MainHandle);
            }
            catch
            {
            }
        }

        public void UpdateSaveConfig()
        {
            try
            {
                GlobalData.dbHelp.UpdateSaveConfig(assistCenter.MyConfig);
            }
            catch
            {
            }
        }
    }
}

/*
 * Starts the game in the embedded browser. It first sets the cookies, then opens either the
 * configured game URL or, when saved login info exists, that login address.
 * GlobalData.OpenInfo.UseIE chooses between the WebBrowser control and the CEF loader in both
 * branches.
 */
using System;
using System.Linq;
using AppMain.Configure;
using AppMain.UI;
using SelveRel.BoxClient;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace AppMain.Assist
{
    public class GameLogin
    {
        public static void Login(AssistCenter assistCenter)
        {
            MainForm.mAssistForm.WebBrowserSetCookie();
            if (string.IsNullOrEmpty(assistCenter.MyConfig.loginInfo))
            {
                if (GlobalData.OpenInfo.UseIE)
                {
                    MainForm.mAssistForm.webBrowser.Navigate(assistCenter.MyConfig.GameUrl);
                }
                else
                {
                    MainForm.mAssistForm.cefLoadUrl(assistCenter.MyConfig.GameUrl);
                }
            }
            else
            {
                // For the "M玩" site the flag is appended to the stored config itself, and the
                // Contains check keeps repeated logins from adding it twice.
                if (assistCenter.MyConfig.UrlName == "M玩")
                {
                    if (!assistCenter.MyConfig.loginInfo.Contains("&client=1"))
                    {
                        assistCenter.MyConfig.loginInfo += "&client=1";
                    }
                }
                // Uri throws UriFormatException if loginInfo is not an absolute address, and
                // AbsoluteUri passes on its escaped form.
                var path = new Uri(assistCenter.MyConfig.loginInfo);
                if (GlobalData.OpenInfo.UseIE)
                {
                    MainForm.mAssistForm.webBrowser.Navigate(path.AbsoluteUri);
                }
                else
                {
                    MainForm.mAssistForm.cefLoadUrl(path.AbsoluteUri);
                }
            }
        }
    }
}

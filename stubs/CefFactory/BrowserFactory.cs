/*
 * Stand-in for the browser factory assembly (a Chromium-based renderer, which cannot be had here)
 * that AppMain uses when OpenGameInfo.UseIE is false. AssemblyUtils.GetCefFactory loads it from the
 * program's Browser folder, and AssistForm calls the static members of its first exported type by
 * name. There is no engine: the browser is a read-only text box that lists each address it is asked
 * to load and each click and key it is sent.
 */
using System;
using System.Windows.Forms;

namespace CefFactory
{
    public static class BrowserFactory
    {
        private static TextBox browser;

        public static Control CreateWebBrowser()
        {
            browser = new TextBox() { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            return browser;
        }

        public static void LoadUrl(string url)
        {
            Show("LoadUrl " + url);
        }

        public static void MouseClick(int x, int y)
        {
            Show(string.Format("MouseClick {0},{1}", x, y));
        }

        public static void KeyDown(int keyValue)
        {
            Show("KeyDown " + keyValue);
        }

        private static void Show(string line)
        {
            if (browser.InvokeRequired)
            {
                browser.Invoke(new MethodInvoker(() => Show(line)));
                return;
            }
            browser.AppendText(line + Environment.NewLine);
        }
    }
}

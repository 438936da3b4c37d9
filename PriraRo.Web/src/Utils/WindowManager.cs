/*
 * Manages browser tabs in a MetroTabControl, each TabPage hosting one BrowserControl. The page and
 * the control point to each other through their Tag properties, which lets event handlers and
 * ActiveBrowser move between them. New creates and selects a tab and hooks the title and quit
 * events; WebBrowser_Quit and Close remove and dispose tabs.
 */
using PriraRo.Web.Controls;
using SelveRel.AssistFoundation.ExtendedWebBrowser2;
using MetroFramework.Controls;
using System;
using System.Windows.Forms;

namespace PriraRo.Web.Utils
{
    public class WindowManager
    {
        private MetroTabControl _tabControl;

        public WindowManager(MetroTabControl tabControl)
        {
            _tabControl = tabControl;
        }

        public void Close()
        {
            var tab = _tabControl.SelectedTab;
            if (tab != null)
            {
                // The page is removed before disposal so the control never holds a disposed tab.
                _tabControl.TabPages.Remove(tab);
                tab.Dispose();
            }
        }

        internal ExtendedWebBrowser New()
        {
            return New(true);
        }

        internal ExtendedWebBrowser New(bool navigateHome)
        {
            // 创建一个新的Tab
            var tabPage = new TabPage();

            var browserControl = new BrowserControl();
            // The two-way Tag link is what WebBrowser_Quit, WebBrowser_DocumentTitleChanged and
            // ActiveBrowser rely on.
            browserControl.Tag = tabPage;
            tabPage.Tag = browserControl;

            if (navigateHome)
            {
                // This exact text also marks the home tab, whose title
                // WebBrowser_DocumentTitleChanged never changes.
                tabPage.Text = "M微玩盒子";
            }
            else
            {
                tabPage.Text = "新标签页";
            }
            browserControl.Dock = DockStyle.Fill;
            tabPage.Controls.Add(browserControl);
            browserControl.WebBrowser.DocumentTitleChanged += WebBrowser_DocumentTitleChanged;

            browserControl.WebBrowser.Quit += WebBrowser_Quit;
            _tabControl.TabPages.Add(tabPage);
            _tabControl.SelectedTab = tabPage;
            _tabControl.Visible = true;

            return browserControl.WebBrowser;
        }

        private void WebBrowser_Quit(object sender, EventArgs e)
        {
            var browser = sender as ExtendedWebBrowser;
            if (browser == null)
                return;
            var browserControl = BrowserControlFromBrowser(browser);
            if (browserControl == null)
                return;
            var tabPage = browserControl.Tag as TabPage;
            if (tabPage == null)
                return;
            _tabControl.TabPages.Remove(tabPage);
            tabPage.Dispose();
        }

        public void Open(Uri url)
        {
            // Opens the address in a new non-home tab, which becomes the selected one.
            New(false).Navigate(url);
        }

        private void WebBrowser_DocumentTitleChanged(object sender, EventArgs e)
        {
            try
            {
                var browser = sender as ExtendedWebBrowser;
                if (browser == null)
                    return;
                var browserControl = BrowserControlFromBrowser(browser);
                if (browserControl == null)
                    return;
                var tabPage = browserControl.Tag as TabPage;
                if (tabPage == null)
                    return;
                if (tabPage.Text == "M微玩盒子")
                    return;
                string title = browser.DocumentTitle;
                if (string.IsNullOrEmpty(title))
                {
                    title = "新标签页";
                }
                else if (title.Length > 9)
                {
                    title = title.Substring(0, 9);
                }
                tabPage.Text = title.Trim();
                tabPage.ToolTipText = browser.DocumentTitle;
            }
            catch
            {

            }
        }

        internal event EventHandler<TextChangedEventArgs> StatusTextChanged;

        private static BrowserControl BrowserControlFromBrowser(ExtendedWebBrowser browser)
        {
            if (browser == null)
                return null;
            if (browser.Parent == null)
                return null;

            // Expects the browser to sit two levels below its BrowserControl; any other nesting
            // yields null and the handlers return early.
            return browser.Parent.Parent as BrowserControl;
        }

        internal ExtendedWebBrowser ActiveBrowser
        {
            get
            {
                // Returns null when no tab is selected or the selected page's Tag is not a
                // BrowserControl.
                var tabPage = _tabControl.SelectedTab;
                if (tabPage != null)
                {
                    var browserControl = tabPage.Tag as BrowserControl;
                    if (browserControl != null)
                    {
                        return browserControl.WebBrowser;
                    }
                }
                return null;
            }
        }
    }
}

/*
 * Extends the WinForms browser so handlers can cancel navigations and take over new windows.
 * Ordinary navigations pass through OnNavigating. New-window and window-closing notifications come
 * from a COM event sink. The sink is connected to the control's ActiveX instance in CreateSink and
 * disconnected in DetachSink, so these events flow only while the control's native part exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelveRel.AssistFoundation.ExtendedWebBrowser2
{
    /// <summary>
    /// 扩展的浏览器：导航前引发 StartNavigate，打开新窗口前引发 StartNewWindow（带地址和来源标志），
    /// 页面关闭窗口时引发 Quit。后两者来自浏览器控件的 DWebBrowserEvents2 事件。
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        public event EventHandler<BrowserExtendedNavigatingEventArgs> StartNavigate;

        public event EventHandler<BrowserExtendedNavigatingEventArgs> StartNewWindow;

        public event EventHandler Quit;

        /// <summary>
        /// The connection to the event sink; null while not connected.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// 浏览器的自动化对象
        /// </summary>
        public object Application
        {
            // Null until the native control has been created.
            get { return ActiveXInstance; }
        }

        /// <summary>
        /// 当前页面；未加载页面时（没有浏览器内核时也一样）脚本调用不做任何事
        /// </summary>
        public new BrowserDocument Document
        {
            // Returns a new wrapper on every access, reflecting whichever page is loaded at that
            // moment.
            get { return new BrowserDocument(base.Document); }
        }

        protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
        {
            // Ordinary navigations always report UrlContext.None. A StartNavigate handler's Cancel
            // is copied into e before the base raises Navigating.
            BrowserExtendedNavigatingEventArgs args = new BrowserExtendedNavigatingEventArgs(e.Url, UrlContext.None);
            if (StartNavigate != null)
            {
                StartNavigate(this, args);
            }
            e.Cancel = args.Cancel;
            base.OnNavigating(e);
        }

        protected override void CreateSink()
        {
            base.CreateSink();
            // Runs after the base sink so both receive events; the cookie keeps this sink
            // connected to the control's events.
            cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, new EventSink(this), typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            if (cookie != null)
            {
                // Disconnected before the base detaches, then cleared, so a repeated detach does
                // nothing here.
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        /// <summary>
        /// Inherits the standard OLE marshaller, so the control's calls are marshalled to the
        /// thread that created the sink.
        /// </summary>
        private class EventSink : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private readonly ExtendedWebBrowser browser;

            public EventSink(ExtendedWebBrowser browser)
            {
                this.browser = browser;
            }

            public void NewWindow3(ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
            {
                Uri url;
                // A missing or relative address leaves url null; the flags are cast straight to
                // UrlContext.
                Uri.TryCreate(bstrUrl, UriKind.Absolute, out url);
                BrowserExtendedNavigatingEventArgs args = new BrowserExtendedNavigatingEventArgs(url, (UrlContext)dwFlags);
                if (browser.StartNewWindow != null)
                {
                    browser.StartNewWindow(browser, args);
                }
                // Handler choices go back through ref. Cancel stops the new window, and a non-null
                // AutomationObject is returned as the browser that will show it.
                cancel = args.Cancel;
                if (args.AutomationObject != null)
                {
                    ppDisp = args.AutomationObject;
                }
            }

            public void WindowClosing(bool isChildWindow, ref bool cancel)
            {
                if (browser.Quit != null)
                {
                    browser.Quit(browser, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Members are matched by DispId through IDispatch, so each DispId must stay paired with
        /// its method.
        /// </summary>
        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        private interface DWebBrowserEvents2
        {
            [DispId(273)]
            void NewWindow3([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool cancel, [In] uint dwFlags, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrlContext, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);

            [DispId(263)]
            void WindowClosing([In] bool isChildWindow, [In, Out] ref bool cancel);
        }
    }
}

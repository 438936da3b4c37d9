/*
 * A window that hosts a single ExtendedWebBrowser inside containerPanel. The browser is created
 * lazily: Navigate and Open call New() only while WebBrowser is still null, so later calls reuse
 * the same instance. New() suppresses script error dialogs, fills the panel and hooks the
 * browser's Quit event so that quitting closes this form.
 */
using System;
using System.Windows.Forms;

using SelveRel.AssistFoundation;
using SelveRel.AssistFoundation.ExtendedWebBrowser2;
using SelveRel.UI.Docking;

namespace AppMain.UI
{
    /// <summary>
    /// FormUrl 的摘要说明。
    /// </summary>
    public class FormUrl : Form
    {
        #region 窗体属性
        /// <summary>
        /// 浏览器对象
        /// </summary>
        internal ExtendedWebBrowser WebBrowser
        {
            get { return _browser; }
        }
        #endregion

        #region 构造函数
        public FormUrl()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// Only Navigate sets this. Open navigates without changing it, so after Open it may name a
        /// different page than the one shown.
        /// </summary>
        public Uri Url { get; set; }
        public void Navigate(String url)
        {
            // new Uri throws UriFormatException on a malformed or relative string. That happens
            // before any browser is created.
            this.Url = new Uri(url);
            (WebBrowser ?? New()).Navigate(this.Url);
        }
        public void Open(Uri url)
        {
            (WebBrowser ?? New()).Navigate(url);
        }
        #endregion

        #region 处理事件
        /// <summary>
        /// Raised when the hosted page or browser quits. Closing the form keeps the window from
        /// outliving its content.
        /// </summary>
        void WebBrowser_Quit(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 清理任何正在使用的资源。

        /// <summary>
        /// 浏览器对象
        /// </summary>
        private ExtendedWebBrowser _browser;

        /// <summary>
        /// Only the designer components container is disposed here. The browser is a child control
        /// of containerPanel, which belongs to the form's control tree that base.Dispose tears
        /// down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 自动生成的代码

        /// <summary>
        ///这是一个内部方法，属性:Dock=Fill
        /// </summary>
        internal ExtendedWebBrowser New()
        {
            // Overwrites _browser unconditionally. The guards in Navigate and Open keep this to
            // one browser per form.
            _browser = new ExtendedWebBrowser();
            // 禁止脚本错误信息显示
            this.WebBrowser.ScriptErrorsSuppressed = true;
            // 停靠于页面
            this.WebBrowser.Dock = DockStyle.Fill;
            // 退出事件
            this.WebBrowser.Quit += new EventHandler(WebBrowser_Quit);
            // Added to the panel rather than the form, so the DockStyle.Fill above fills
            // containerPanel.
            this.containerPanel.Controls.Add(this.WebBrowser);
            return this.WebBrowser;
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.containerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(1165, 607);
            this.containerPanel.TabIndex = 2;
            // 
            // FormUrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1165, 607);
            this.Controls.Add(this.containerPanel);
            this.Name = "FormUrl";
            this.Text = "新标签页";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components=null;
        private System.Windows.Forms.Panel containerPanel;
        #endregion
    }
}

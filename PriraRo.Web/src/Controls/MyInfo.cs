/*
 * Wraps a BrowserControl that fills panelRoot, opens the user's home page as soon as it is built,
 * and lets the app call functions in that page's script.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PriraRo.Web.UI;
using PriraRo.Web.Utils;

namespace PriraRo.Web.Controls
{
    public class MyInfo : UserControl
    {
        private IContainer components;
        private Panel panelBottom;
        private Panel panelSelect;
        private Label label3;
        private Panel panelRoot;

        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, SelveRel.Utils.ShowCommands nShowCmd);

        public BrowserControl ctrlBrowser { get; set; }
        public MyInfo()
        {
            InitializeComponent();

            // Setting Parent adds the browser to panelRoot, and BringToFront puts it on top of
            // that panel's other controls.
            this.ctrlBrowser = new BrowserControl()
            {
                Parent = panelRoot,
                Dock = DockStyle.Fill
            };
            this.ctrlBrowser.BringToFront();

            // Loading starts in the constructor, so EXEC_JS works only once the document exists.
            Navigate(GlobalData.MyHomeUrl);
        }

        public void EXEC_JS(string functionName)
        {
            EXEC_JS(functionName, string.Empty);
        }
        public void EXEC_JS(string functionName, string arg)
        {
            if (string.IsNullOrEmpty(arg))
            {
                ctrlBrowser.WebBrowser.Document.InvokeScript(functionName, null);
            }
            else
            {
                // The argument string is split on commas with empty pieces dropped and no
                // trimming, so "a,,b" passes two string arguments, "a" and "b".
                string[] args = arg.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                ctrlBrowser.WebBrowser.Document.InvokeScript(functionName, args);
            }
        }

        public void Navigate(string url)
        {
            ctrlBrowser.Navigate(url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelBottom = new Panel();
            this.panelSelect = new Panel();
            this.label3 = new Label();
            this.panelRoot = new Panel();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.FromArgb(38, 50, 56);
            this.panelBottom.Controls.Add(this.panelSelect);
            this.panelBottom.Controls.Add(this.label3);
            this.panelBottom.Dock = DockStyle.Top;
            this.panelBottom.Location = new Point(0, 0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(473, 30);
            this.panelBottom.TabIndex = 8;
            this.panelBottom.Visible = false;
            // 
            // panelSelect
            // 
            this.panelSelect.BackColor = Color.FromArgb(255, 196, 0);
            this.panelSelect.Location = new Point(0, 0);
            this.panelSelect.Name = "panelSelect";
            this.panelSelect.Size = new Size(8, 30);
            this.panelSelect.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = Color.FromArgb(215, 218, 218);
            this.label3.Location = new Point(18, 5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "首页";
            // 
            // panelRoot
            // 
            this.panelRoot.Dock = DockStyle.Fill;
            this.panelRoot.Location = new Point(0, 30);
            this.panelRoot.Name = "panelRoot";
            this.panelRoot.Size = new Size(473, 302);
            this.panelRoot.TabIndex = 9;
            // 
            // MyInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelRoot);
            this.Controls.Add(this.panelBottom);
            this.Name = "Home";
            this.Size = new Size(473, 332);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

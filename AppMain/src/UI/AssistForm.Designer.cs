namespace AppMain.UI
{
    partial class AssistForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.保存登录信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清除登录信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resToolsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.测试1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.测试2ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.测试3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.隐藏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelRoot = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.labelDebug = new System.Windows.Forms.Label();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.BackColor = System.Drawing.Color.DodgerBlue;
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.保存登录信息ToolStripMenuItem,
            this.清除登录信息ToolStripMenuItem,
            this.设置ToolStripMenuItem,
            this.HideMenuItem,
            this.隐藏ToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1116, 25);
            this.MainMenu.TabIndex = 1;
            this.MainMenu.Text = "MainMenu";
            // 
            // 保存登录信息ToolStripMenuItem
            // 
            this.保存登录信息ToolStripMenuItem.Name = "保存登录信息ToolStripMenuItem";
            this.保存登录信息ToolStripMenuItem.Size = new System.Drawing.Size(92, 21);
            this.保存登录信息ToolStripMenuItem.Text = "保存登录信息";
            this.保存登录信息ToolStripMenuItem.Click += new System.EventHandler(this.保存登录信息ToolStripMenuItem_Click);
            // 
            // 清除登录信息ToolStripMenuItem
            // 
            this.清除登录信息ToolStripMenuItem.Name = "清除登录信息ToolStripMenuItem";
            this.清除登录信息ToolStripMenuItem.Size = new System.Drawing.Size(92, 21);
            this.清除登录信息ToolStripMenuItem.Text = "清除登录信息";
            this.清除登录信息ToolStripMenuItem.Click += new System.EventHandler(this.清除登录信息ToolStripMenuItem_Click);
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.设置ToolStripMenuItem.Text = "设置";
            this.设置ToolStripMenuItem.Click += new System.EventHandler(this.设置ToolStripMenuItem_Click);
            // 
            // HideMenuItem
            // 
            this.HideMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resToolsToolStripMenuItem1,
            this.测试1ToolStripMenuItem,
            this.测试2ToolStripMenuItem1,
            this.测试3ToolStripMenuItem});
            this.HideMenuItem.Name = "HideMenuItem";
            this.HideMenuItem.Size = new System.Drawing.Size(44, 21);
            this.HideMenuItem.Text = "测试";
            // 
            // resToolsToolStripMenuItem1
            // 
            this.resToolsToolStripMenuItem1.Name = "resToolsToolStripMenuItem1";
            this.resToolsToolStripMenuItem1.Size = new System.Drawing.Size(129, 22);
            this.resToolsToolStripMenuItem1.Text = "ResTools";
            // 
            // 测试1ToolStripMenuItem
            // 
            this.测试1ToolStripMenuItem.Name = "测试1ToolStripMenuItem";
            this.测试1ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.测试1ToolStripMenuItem.Text = "测试1";
            this.测试1ToolStripMenuItem.Click += new System.EventHandler(this.测试1ToolStripMenuItem_Click);
            // 
            // 测试2ToolStripMenuItem1
            // 
            this.测试2ToolStripMenuItem1.Name = "测试2ToolStripMenuItem1";
            this.测试2ToolStripMenuItem1.Size = new System.Drawing.Size(129, 22);
            this.测试2ToolStripMenuItem1.Text = "测试2";
            this.测试2ToolStripMenuItem1.Click += new System.EventHandler(this.测试2ToolStripMenuItem1_Click);
            // 
            // 测试3ToolStripMenuItem
            // 
            this.测试3ToolStripMenuItem.Name = "测试3ToolStripMenuItem";
            this.测试3ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.测试3ToolStripMenuItem.Text = "测试3";
            this.测试3ToolStripMenuItem.Click += new System.EventHandler(this.测试3ToolStripMenuItem_Click);
            // 
            // 隐藏ToolStripMenuItem
            // 
            this.隐藏ToolStripMenuItem.Name = "隐藏ToolStripMenuItem";
            this.隐藏ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.隐藏ToolStripMenuItem.Text = "隐藏";
            this.隐藏ToolStripMenuItem.Click += new System.EventHandler(this.隐藏ToolStripMenuItem_Click);
            // 
            // panelRoot
            // 
            this.panelRoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRoot.Location = new System.Drawing.Point(0, 25);
            this.panelRoot.Name = "panelRoot";
            this.panelRoot.Size = new System.Drawing.Size(1116, 494);
            this.panelRoot.TabIndex = 2;
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.Color.DodgerBlue;
            this.labelInfo.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelInfo.ForeColor = System.Drawing.Color.White;
            this.labelInfo.Location = new System.Drawing.Point(478, 2);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(504, 21);
            this.labelInfo.TabIndex = 10;
            this.labelInfo.Text = "未启动";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelState
            // 
            this.labelState.BackColor = System.Drawing.Color.DodgerBlue;
            this.labelState.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelState.ForeColor = System.Drawing.Color.White;
            this.labelState.Location = new System.Drawing.Point(431, 2);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(53, 21);
            this.labelState.TabIndex = 9;
            this.labelState.Text = "状态：";
            this.labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDebug
            // 
            this.labelDebug.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDebug.BackColor = System.Drawing.Color.DodgerBlue;
            this.labelDebug.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDebug.ForeColor = System.Drawing.Color.White;
            this.labelDebug.Location = new System.Drawing.Point(977, 1);
            this.labelDebug.Name = "labelDebug";
            this.labelDebug.Size = new System.Drawing.Size(139, 21);
            this.labelDebug.TabIndex = 11;
            this.labelDebug.Text = "状态：";
            this.labelDebug.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AssistForm
            // 
            this.AllowEndUserDocking = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1116, 519);
            this.Controls.Add(this.labelDebug);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.panelRoot);
            this.Controls.Add(this.MainMenu);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssistForm";
            this.Text = "AssistForm";
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem HideMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resToolsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 测试1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 测试2ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 测试3ToolStripMenuItem;
        private System.Windows.Forms.Panel panelRoot;
        private System.Windows.Forms.Label labelState;
        public System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelDebug;
        private System.Windows.Forms.ToolStripMenuItem 隐藏ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存登录信息ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清除登录信息ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设置ToolStripMenuItem;
    }
}

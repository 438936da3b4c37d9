/*
 * Edits GlobalData.boxConfig in a fixed-size dialog. The two checkboxes start from the current
 * settings. Save writes them back onto the shared object, stores it and closes with OK. Cancel
 * closes with Cancel and leaves the settings untouched.
 */
using System;
using System.Windows.Forms;
using PriraRo.Web.Common;
using PriraRo.Web.Utils;

namespace PriraRo.Web.UI
{
    /// <summary>
    /// 盒子选项：修改并保存 GlobalData.boxConfig
    /// </summary>
    public class FormBoxConfig : ShadowChildForm
    {
        public FormBoxConfig()
        {
            InitializeComponent();
            // This is set after InitializeComponent, so the dialog's size cannot be changed by the
            // user.
            NotAllowResize = true;
            chkIsUseMBrowser.Checked = GlobalData.boxConfig.IsUseMBrowser;
            chkIsXp2W.Checked = GlobalData.boxConfig.IsXp2W;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The shared object changes before WriteBoxConfig is called, so its readers see the
            // new values even if the write fails.
            GlobalData.boxConfig.IsUseMBrowser = chkIsUseMBrowser.Checked;
            GlobalData.boxConfig.IsXp2W = chkIsXp2W.Checked;
            UserTools.WriteBoxConfig(GlobalData.boxConfig);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The checkbox values are dropped, and boxConfig keeps its earlier values.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region 设计器
        private void InitializeComponent()
        {
            this.labelCaption = new System.Windows.Forms.Label();
            this.chkIsUseMBrowser = new MetroFramework.Controls.MetroCheckBox();
            this.chkIsXp2W = new MetroFramework.Controls.MetroCheckBox();
            this.btnSave = new MetroFramework.Controls.MetroButton();
            this.btnCancel = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCaption.Location = new System.Drawing.Point(20, 20);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Text = "盒子选项";
            // 
            // chkIsUseMBrowser
            // 
            this.chkIsUseMBrowser.AutoSize = true;
            this.chkIsUseMBrowser.Location = new System.Drawing.Point(24, 60);
            this.chkIsUseMBrowser.Name = "chkIsUseMBrowser";
            this.chkIsUseMBrowser.Text = "使用M浏览器打开游戏";
            // 
            // chkIsXp2W
            // 
            this.chkIsXp2W.AutoSize = true;
            this.chkIsXp2W.Location = new System.Drawing.Point(24, 92);
            this.chkIsXp2W.Name = "chkIsXp2W";
            this.chkIsXp2W.Text = "XP/2003 兼容模式";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(150, 140);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 32);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(250, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormBoxConfig
            // 
            this.ClientSize = new System.Drawing.Size(360, 190);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.chkIsUseMBrowser);
            this.Controls.Add(this.chkIsXp2W);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBoxConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "盒子选项";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelCaption;
        private MetroFramework.Controls.MetroCheckBox chkIsUseMBrowser;
        private MetroFramework.Controls.MetroCheckBox chkIsXp2W;
        private MetroFramework.Controls.MetroButton btnSave;
        private MetroFramework.Controls.MetroButton btnCancel;
        #endregion
    }
}

using PriraRo.Web.Utils;

namespace PriraRo.Web.UI
{
	partial class FormLogin
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		private System.Windows.Forms.Label labelCaption;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private BaseControls.MButton mButton1;
		private MetroFramework.Controls.MetroButton btnCancel;
		private MetroFramework.Controls.MetroButton btnLogin;
		private System.Windows.Forms.PictureBox WeChatQR;
		private Controls.UserRun userRun;
		private System.Windows.Forms.RadioButton radGZ;
		private System.Windows.Forms.RadioButton radSH;
		private System.Windows.Forms.RadioButton radBJ;
		private System.Windows.Forms.Label labelInfo;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label label2;
		private MetroFramework.Controls.MetroTextBox txtName;
		private MetroFramework.Controls.MetroTextBox txtPassword;
		private MetroFramework.Controls.MetroCheckBox chkIsSave;
		private MetroFramework.Controls.MetroCheckBox chkIsAutoLogin;
		internal System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton radCD;
		private System.Windows.Forms.RadioButton radXA;
		private System.Windows.Forms.RadioButton radHZ;
		private System.Windows.Forms.RadioButton radNJ;
		private System.Windows.Forms.RadioButton radWH;
		private System.Windows.Forms.RadioButton radCQ;
		private System.Windows.Forms.Button buttonTest;
		private System.Windows.Forms.Button buttonTestStop;
		private System.Windows.Forms.RadioButton radCS;

		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelCaption = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.mButton1 = new PriraRo.Web.BaseControls.MButton();
			this.btnCancel = new MetroFramework.Controls.MetroButton();
			this.btnLogin = new MetroFramework.Controls.MetroButton();
			this.WeChatQR = new System.Windows.Forms.PictureBox();
			this.userRun = new PriraRo.Web.Controls.UserRun();
			this.radGZ = new System.Windows.Forms.RadioButton();
			this.radSH = new System.Windows.Forms.RadioButton();
			this.radBJ = new System.Windows.Forms.RadioButton();
			this.labelInfo = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new MetroFramework.Controls.MetroTextBox();
			this.txtPassword = new MetroFramework.Controls.MetroTextBox();
			this.chkIsSave = new MetroFramework.Controls.MetroCheckBox();
			this.chkIsAutoLogin = new MetroFramework.Controls.MetroCheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.radCD = new System.Windows.Forms.RadioButton();
			this.radXA = new System.Windows.Forms.RadioButton();
			this.radHZ = new System.Windows.Forms.RadioButton();
			this.radNJ = new System.Windows.Forms.RadioButton();
			this.radWH = new System.Windows.Forms.RadioButton();
			this.radCQ = new System.Windows.Forms.RadioButton();
			this.buttonTest = new System.Windows.Forms.Button();
			this.buttonTestStop = new System.Windows.Forms.Button();
			this.radCS = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WeChatQR)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.Size = new System.Drawing.Size(706, 5);
			// 
			// labelCaption
			// 
			this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.labelCaption.AutoSize = true;
			this.labelCaption.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelCaption.ForeColor = System.Drawing.Color.Green;
			this.labelCaption.Location = new System.Drawing.Point(43, 20);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size(314, 22);
			this.labelCaption.TabIndex = 11;
			this.labelCaption.Text = "请使用【微信】扫码，进行登录或注册操作";
			this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
			this.panel1.Controls.Add(this.label1);
			this.panel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
			this.panel1.Location = new System.Drawing.Point(0, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(38, 50);
			this.panel1.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("华文行楷", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label1.Location = new System.Drawing.Point(4, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(28, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "M";
			// 
			// mButton1
			// 
			this.mButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
			this.mButton1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
			this.mButton1.FlatAppearance.BorderSize = 2;
			this.mButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
			this.mButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
			this.mButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.mButton1.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.mButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
			this.mButton1.Location = new System.Drawing.Point(369, -31);
			this.mButton1.Name = "mButton1";
			this.mButton1.Size = new System.Drawing.Size(110, 44);
			this.mButton1.TabIndex = 10;
			this.mButton1.Text = "放弃";
			this.mButton1.UseVisualStyleBackColor = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnCancel.Location = new System.Drawing.Point(553, 282);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(121, 40);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnLogin
			// 
			this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnLogin.Location = new System.Drawing.Point(427, 282);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(121, 40);
			this.btnLogin.TabIndex = 4;
			this.btnLogin.Text = "登录";
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// WeChatQR
			// 
			this.WeChatQR.Location = new System.Drawing.Point(25, 59);
			this.WeChatQR.Name = "WeChatQR";
			this.WeChatQR.Size = new System.Drawing.Size(250, 250);
			this.WeChatQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.WeChatQR.TabIndex = 18;
			this.WeChatQR.TabStop = false;
			// 
			// userRun
			// 
			this.userRun.Location = new System.Drawing.Point(0, 0);
			this.userRun.Name = "userRun";
			this.userRun.Size = new System.Drawing.Size(706, 6);
			this.userRun.TabIndex = 19;
			this.userRun.Visible = false;
			// 
			// radGZ
			// 
			this.radGZ.AutoSize = true;
			this.radGZ.BackColor = System.Drawing.Color.Transparent;
			this.radGZ.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radGZ.ForeColor = System.Drawing.Color.Green;
			this.radGZ.Location = new System.Drawing.Point(573, 75);
			this.radGZ.Name = "radGZ";
			this.radGZ.Size = new System.Drawing.Size(99, 23);
			this.radGZ.TabIndex = 106;
			this.radGZ.Text = "广州(畅通)";
			this.radGZ.UseVisualStyleBackColor = false;
			this.radGZ.CheckedChanged += new System.EventHandler(this.radGZ_CheckedChanged);
			// 
			// radSH
			// 
			this.radSH.AutoSize = true;
			this.radSH.BackColor = System.Drawing.Color.Transparent;
			this.radSH.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radSH.ForeColor = System.Drawing.Color.Green;
			this.radSH.Location = new System.Drawing.Point(461, 75);
			this.radSH.Name = "radSH";
			this.radSH.Size = new System.Drawing.Size(99, 23);
			this.radSH.TabIndex = 107;
			this.radSH.Text = "上海(畅通)";
			this.radSH.UseVisualStyleBackColor = false;
			this.radSH.CheckedChanged += new System.EventHandler(this.radSH_CheckedChanged);
			// 
			// radBJ
			// 
			this.radBJ.AutoSize = true;
			this.radBJ.BackColor = System.Drawing.Color.Transparent;
			this.radBJ.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radBJ.ForeColor = System.Drawing.Color.Green;
			this.radBJ.Location = new System.Drawing.Point(347, 75);
			this.radBJ.Name = "radBJ";
			this.radBJ.Size = new System.Drawing.Size(99, 23);
			this.radBJ.TabIndex = 108;
			this.radBJ.Text = "北京(畅通)";
			this.radBJ.UseVisualStyleBackColor = false;
			this.radBJ.CheckedChanged += new System.EventHandler(this.radBJ_CheckedChanged);
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelInfo.ForeColor = System.Drawing.Color.Red;
			this.labelInfo.Location = new System.Drawing.Point(283, 262);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(41, 12);
			this.labelInfo.TabIndex = 105;
			this.labelInfo.Text = "label4";
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.BackColor = System.Drawing.Color.Transparent;
			this.Label5.Font = new System.Drawing.Font("微软雅黑", 11F);
			this.Label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
			this.Label5.Location = new System.Drawing.Point(281, 200);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(62, 20);
			this.Label5.TabIndex = 104;
			this.Label5.Text = "密  码：";
			this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("微软雅黑", 11F);
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
			this.label2.Location = new System.Drawing.Point(281, 164);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(69, 20);
			this.label2.TabIndex = 103;
			this.label2.Text = "用户名：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtName
			// 
			this.txtName.Font = new System.Drawing.Font("微软雅黑", 11F);
			this.txtName.Location = new System.Drawing.Point(347, 160);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(302, 29);
			this.txtName.TabIndex = 0;
			// 
			// txtPassword
			// 
			this.txtPassword.Font = new System.Drawing.Font("微软雅黑", 11F);
			this.txtPassword.Location = new System.Drawing.Point(347, 196);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(302, 29);
			this.txtPassword.TabIndex = 1;
			// 
			// chkIsSave
			// 
			this.chkIsSave.AutoSize = true;
			this.chkIsSave.Font = new System.Drawing.Font("微软雅黑", 11F);
			this.chkIsSave.Location = new System.Drawing.Point(347, 231);
			this.chkIsSave.Name = "chkIsSave";
			this.chkIsSave.Size = new System.Drawing.Size(85, 20);
			this.chkIsSave.TabIndex = 2;
			this.chkIsSave.Text = "保存用户";
			// 
			// chkIsAutoLogin
			// 
			this.chkIsAutoLogin.AutoSize = true;
			this.chkIsAutoLogin.Font = new System.Drawing.Font("微软雅黑", 11F);
			this.chkIsAutoLogin.Location = new System.Drawing.Point(438, 231);
			this.chkIsAutoLogin.Name = "chkIsAutoLogin";
			this.chkIsAutoLogin.Size = new System.Drawing.Size(85, 20);
			this.chkIsAutoLogin.TabIndex = 3;
			this.chkIsAutoLogin.Text = "自动登录";
			this.chkIsAutoLogin.CheckedChanged += new System.EventHandler(this.chkIsAutoLogin_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("微软雅黑", 11F);
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
			this.label3.Location = new System.Drawing.Point(281, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 20);
			this.label3.TabIndex = 103;
			this.label3.Text = "服务器：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// radCD
			// 
			this.radCD.AutoSize = true;
			this.radCD.BackColor = System.Drawing.Color.Transparent;
			this.radCD.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radCD.ForeColor = System.Drawing.Color.Green;
			this.radCD.Location = new System.Drawing.Point(347, 101);
			this.radCD.Name = "radCD";
			this.radCD.Size = new System.Drawing.Size(99, 23);
			this.radCD.TabIndex = 106;
			this.radCD.Text = "成都(畅通)";
			this.radCD.UseVisualStyleBackColor = false;
			this.radCD.CheckedChanged += new System.EventHandler(this.radCD_CheckedChanged);
			// 
			// radXA
			// 
			this.radXA.AutoSize = true;
			this.radXA.BackColor = System.Drawing.Color.Transparent;
			this.radXA.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radXA.ForeColor = System.Drawing.Color.Green;
			this.radXA.Location = new System.Drawing.Point(461, 101);
			this.radXA.Name = "radXA";
			this.radXA.Size = new System.Drawing.Size(99, 23);
			this.radXA.TabIndex = 106;
			this.radXA.Text = "西安(畅通)";
			this.radXA.UseVisualStyleBackColor = false;
			this.radXA.CheckedChanged += new System.EventHandler(this.radXA_CheckedChanged);
			// 
			// radHZ
			// 
			this.radHZ.AutoSize = true;
			this.radHZ.BackColor = System.Drawing.Color.Transparent;
			this.radHZ.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radHZ.ForeColor = System.Drawing.Color.Green;
			this.radHZ.Location = new System.Drawing.Point(573, 101);
			this.radHZ.Name = "radHZ";
			this.radHZ.Size = new System.Drawing.Size(99, 23);
			this.radHZ.TabIndex = 106;
			this.radHZ.Text = "杭州(畅通)";
			this.radHZ.UseVisualStyleBackColor = false;
			this.radHZ.CheckedChanged += new System.EventHandler(this.radHZ_CheckedChanged);
			// 
			// radNJ
			// 
			this.radNJ.AutoSize = true;
			this.radNJ.BackColor = System.Drawing.Color.Transparent;
			this.radNJ.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radNJ.ForeColor = System.Drawing.Color.Green;
			this.radNJ.Location = new System.Drawing.Point(347, 129);
			this.radNJ.Name = "radNJ";
			this.radNJ.Size = new System.Drawing.Size(99, 23);
			this.radNJ.TabIndex = 106;
			this.radNJ.Text = "南京(畅通)";
			this.radNJ.UseVisualStyleBackColor = false;
			this.radNJ.CheckedChanged += new System.EventHandler(this.radNJ_CheckedChanged);
			// 
			// radWH
			// 
			this.radWH.AutoSize = true;
			this.radWH.BackColor = System.Drawing.Color.Transparent;
			this.radWH.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radWH.ForeColor = System.Drawing.Color.Green;
			this.radWH.Location = new System.Drawing.Point(461, 129);
			this.radWH.Name = "radWH";
			this.radWH.Size = new System.Drawing.Size(99, 23);
			this.radWH.TabIndex = 106;
			this.radWH.Text = "武汉(畅通)";
			this.radWH.UseVisualStyleBackColor = false;
			this.radWH.CheckedChanged += new System.EventHandler(this.radWH_CheckedChanged);
			// 
			// radCQ
			// 
			this.radCQ.AutoSize = true;
			this.radCQ.BackColor = System.Drawing.Color.Transparent;
			this.radCQ.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radCQ.ForeColor = System.Drawing.Color.Green;
			this.radCQ.Location = new System.Drawing.Point(573, 129);
			this.radCQ.Name = "radCQ";
			this.radCQ.Size = new System.Drawing.Size(99, 23);
			this.radCQ.TabIndex = 106;
			this.radCQ.Text = "重庆(畅通)";
			this.radCQ.UseVisualStyleBackColor = false;
			this.radCQ.CheckedChanged += new System.EventHandler(this.radCQ_CheckedChanged);
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new System.Drawing.Point(362, 23);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(96, 32);
			this.buttonTest.TabIndex = 109;
			this.buttonTest.Text = "压力测试Start";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Visible = false;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// buttonTestStop
			// 
			this.buttonTestStop.Location = new System.Drawing.Point(461, 23);
			this.buttonTestStop.Name = "buttonTestStop";
			this.buttonTestStop.Size = new System.Drawing.Size(86, 32);
			this.buttonTestStop.TabIndex = 109;
			this.buttonTestStop.Text = "压力测试Stop";
			this.buttonTestStop.UseVisualStyleBackColor = true;
			this.buttonTestStop.Visible = false;
			this.buttonTestStop.Click += new System.EventHandler(this.buttonTestStop_Click);
			// 
			// radCS
			// 
			this.radCS.AutoSize = true;
			this.radCS.BackColor = System.Drawing.Color.Transparent;
			this.radCS.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radCS.ForeColor = System.Drawing.Color.Green;
			this.radCS.Location = new System.Drawing.Point(573, 32);
			this.radCS.Name = "radCS";
			this.radCS.Size = new System.Drawing.Size(99, 23);
			this.radCS.TabIndex = 106;
			this.radCS.Text = "专用(畅通)";
			this.radCS.UseVisualStyleBackColor = false;
			this.radCS.Visible = false;
			this.radCS.CheckedChanged += new System.EventHandler(this.radCS_CheckedChanged);
			// 
			// FormLogin
			// 
			this.AcceptButton = this.btnLogin;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(706, 333);
			this.Controls.Add(this.buttonTestStop);
			this.Controls.Add(this.buttonTest);
			this.Controls.Add(this.userRun);
			this.Controls.Add(this.chkIsAutoLogin);
			this.Controls.Add(this.chkIsSave);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.radCQ);
			this.Controls.Add(this.radHZ);
			this.Controls.Add(this.radWH);
			this.Controls.Add(this.radXA);
			this.Controls.Add(this.radNJ);
			this.Controls.Add(this.radCD);
			this.Controls.Add(this.radCS);
			this.Controls.Add(this.radGZ);
			this.Controls.Add(this.radSH);
			this.Controls.Add(this.radBJ);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.WeChatQR);
			this.Controls.Add(this.btnLogin);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.labelCaption);
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "用户登录";
			this.Controls.SetChildIndex(this.labelCaption, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panelTop, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnLogin, 0);
			this.Controls.SetChildIndex(this.WeChatQR, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.Label5, 0);
			this.Controls.SetChildIndex(this.labelInfo, 0);
			this.Controls.SetChildIndex(this.radBJ, 0);
			this.Controls.SetChildIndex(this.radSH, 0);
			this.Controls.SetChildIndex(this.radGZ, 0);
			this.Controls.SetChildIndex(this.radCS, 0);
			this.Controls.SetChildIndex(this.radCD, 0);
			this.Controls.SetChildIndex(this.radNJ, 0);
			this.Controls.SetChildIndex(this.radXA, 0);
			this.Controls.SetChildIndex(this.radWH, 0);
			this.Controls.SetChildIndex(this.radHZ, 0);
			this.Controls.SetChildIndex(this.radCQ, 0);
			this.Controls.SetChildIndex(this.txtName, 0);
			this.Controls.SetChildIndex(this.txtPassword, 0);
			this.Controls.SetChildIndex(this.chkIsSave, 0);
			this.Controls.SetChildIndex(this.chkIsAutoLogin, 0);
			this.Controls.SetChildIndex(this.userRun, 0);
			this.Controls.SetChildIndex(this.buttonTest, 0);
			this.Controls.SetChildIndex(this.buttonTestStop, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.WeChatQR)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

/*
 * A login window that picks one of several game-box servers, connects to it, and signs the user in
 * with either a scanned WeChat QR code or a user name and password. Loading the form ticks a
 * server radio button, and its handler runs SelectServer. If no client name has been issued yet,
 * SelectServer first opens a temporary socket to ask for a QR code and a client name, and only
 * then opens the main connection in GlobalData.client. Socket work and the login wait run on
 * background threads, and every control update goes through ToUiThread/OnUiThread. The form shares
 * state with the rest of the program only through GlobalData: the saved user, the client, and the
 * IsLogon/IsCancel flags. P20000, P20037 and P26002 are called from outside with server replies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using PriraRo.Web.Common;
using PriraRo.Web.Controls;
using PriraRo.Web.UI.Game;
using PriraRo.Web.Utils;
using SelveRel.BoxClient;
using SelveRel.Interface;
using SelveRel.Interface.Default;
using SelveRel.Utils;
using MetroFramework.Controls;

namespace PriraRo.Web.UI
{
	/// <summary>
	/// 用户登录窗口
	/// </summary>
	public partial class FormLogin : ShadowChildForm
	{
		/// <summary>
		/// 控制 SendHeart 是否循环执行
		/// </summary>
		private bool IsRuning = false;
		/// <summary>
		/// Set nowhere in this class; nothing here reads it either.
		/// </summary>
		private bool AllowGetWX;
		/// <summary>
		/// 微信获取到二维码后，发送的时间
		/// </summary>
		public Int64 WXMTime { get; set; }

		/// <summary>
		/// Restores the saved QR image and the checkbox states from GlobalData.localUser, then
		/// starts the heartbeat loop on a thread-pool thread. IsRuning is always false when the
		/// form is built, so the heartbeat always starts here.
		/// </summary>
		public FormLogin()
		{
			try {
				InitializeComponent();
				NotAllowResize = true;

				if (GlobalData.wxImage != null) {
					this.WeChatQR.Image = GlobalData.wxImage;
				}
				if (GlobalData.localUser.IsAutoLogin) {
					this.chkIsAutoLogin.Checked = true;
				}
				if (!string.IsNullOrEmpty(GlobalData.localUser.Password)) {
					this.chkIsSave.Checked = true;
				}
				// The heartbeat keeps running until OnClosing, btnCancel_Click or a successful
				// P26002 clears IsRuning.
				if (!this.IsRuning) {
					this.IsRuning = true;
					ThreadPool.QueueUserWorkItem(new WaitCallback(this.SendHeart));
				}
			}
			catch (Exception ex) {
				LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The work is started from a new thread and handed back to the UI thread, so the
			// server choice and the connection it triggers begin after OnLoad has returned.
			Thread th = new Thread(()=> {
				OnUiThread(MyLoadServer);
			});
			th.Start();
		}

		/// <summary>
		/// Fills in the saved credentials and ticks a server radio button. Ticking it raises
		/// CheckedChanged, which calls SelectServer, so this is where the first connection starts.
		/// </summary>
		private void MyLoadServer()
		{
			try {
				this.txtName.Text = GlobalData.localUser.UserName;
				this.txtPassword.Text = GlobalData.localUser.Password;
				this.labelInfo.Text = string.Empty;
				if (!string.IsNullOrEmpty(GlobalData.localUser.Server)) {
					switch (GlobalData.localUser.Server) {
					case "SH":
						this.radSH.Checked = true;
						break;
					case "GZ":
						this.radGZ.Checked = true;
						break;
					case "CD":
						this.radCD.Checked = true;
						break;
					case "XA":
						this.radXA.Checked = true;
						break;
					case "HZ":
						this.radHZ.Checked = true;
						break;
					case "NJ":
						this.radNJ.Checked = true;
						break;
					case "WH":
						this.radWH.Checked = true;
						break;
					case "CQ":
						this.radCQ.Checked = true;
						break;
					case "CS":
						this.radCS.Checked = true;
						break;
					// Any unknown saved code falls back to Beijing, which matches the default
					// branches in SelectServer and ShowServerInfo.
					default:
						this.radBJ.Checked = true;
						break;
					}
				}
				else {
					// Next(0, 9) returns 0 to 8, so with no saved server one of the nine visible
					// servers is chosen. CS is never chosen here; its button is hidden in the
					// designer.
					Random rnd = new Random();
					int index = rnd.Next(0, 9);
					switch (index) {
					case 0:
						this.radBJ.Checked = true;
						break;
					case 1:
						this.radSH.Checked = true;
						break;
					case 2:
						this.radGZ.Checked = true;
						break;
					case 3:
						this.radCD.Checked = true;
						break;
					case 4:
						this.radXA.Checked = true;
						break;
					case 5:
						this.radHZ.Checked = true;
						break;
					case 6:
						this.radNJ.Checked = true;
						break;
					case 7:
						this.radWH.Checked = true;
						break;
					case 8:
						this.radCQ.Checked = true;
						break;
					}
				}
			}
			catch (Exception ex) {
				LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// 选择了具体的服务器 更改服务器IP地址和端口并连接服务器，不允许用户再次选择服务器
		/// </summary>
		/// <param name="serverName"></param>
		private void SelectServer(string serverName)
		{
			// Login stays disabled until a connect thread calls SetEnable(true).
			try {
				btnLogin.Enabled = false;
				if (GlobalData.client != null)
					GlobalData.client.Disconnect();
				// The server code is stored before the host and port are chosen, so ShowServerInfo
				// and FormMain read the new code.
				GlobalData.localUser.Server = serverName;
				FormMain.Instance.SetServerName();
				switch (serverName) {
				case "SH":
					GlobalData.localUser.ServerIP = "sh.gamebox.example";
					GlobalData.localUser.ServerPort = 27099;
					break;
				case "GZ":
					GlobalData.localUser.ServerIP = "gz.gamebox.example";
					GlobalData.localUser.ServerPort = 26099;
					break;
				case "CD":
					GlobalData.localUser.ServerIP = "cd.gamebox.example";
					GlobalData.localUser.ServerPort = 23099;
					break;
				case "XA":
					GlobalData.localUser.ServerIP = "xa.gamebox.example";
					GlobalData.localUser.ServerPort = 22099;
					break;
				case "HZ":
					GlobalData.localUser.ServerIP = "hz.gamebox.example";
					GlobalData.localUser.ServerPort = 21099;
					break;
				case "NJ":
					GlobalData.localUser.ServerIP = "nj.gamebox.example";
					GlobalData.localUser.ServerPort = 20099;
					break;
				case "WH":
					GlobalData.localUser.ServerIP = "wh.gamebox.example";
					GlobalData.localUser.ServerPort = 19099;
					break;
				case "CQ":
					GlobalData.localUser.ServerIP = "cq.gamebox.example";
					GlobalData.localUser.ServerPort = 18099;
					break;
				case "CS":
					GlobalData.localUser.ServerIP = "bj.gamebox.example";
					GlobalData.localUser.ServerPort = 17099;
					break;
				// Covers "BJ" and any other code.
				default:
					GlobalData.localUser.ServerIP = "bj.gamebox.example";
					GlobalData.localUser.ServerPort = 8099;
					break;
				}
				// An empty clientName means no QR reply has arrived yet. The temporary connection
				// gets one, and its 20037 handler then calls ConnectToBoxService itself.
				if (string.IsNullOrEmpty(GlobalData.clientName)) {
					ConnectToTempServer(GlobalData.localUser.ServerIP, GlobalData.localUser.ServerPort);
				}
				else {
					ConnectToBoxService(GlobalData.localUser.ServerIP, GlobalData.localUser.ServerPort);
				}
			}
			catch (Exception ex) {
				LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// 重连接一下
		/// </summary>
		/// <param name="ServerIP"></param>
		/// <param name="ServerPort"></param>
		private void ConnectToBoxService(string ServerIP, int ServerPort)
		{
			// Everything runs on a new thread because the wait loop below sleeps.
			Thread th = new Thread(() => {
				try {
					if (GlobalData.client != null)
						GlobalData.client.CloseClientSocket();
					GlobalData.client = new BoxSocketClient(GlobalData.clientName, ServerIP, ServerPort, new WelcomInfo("盒子;" + GlobalData.BoxName, string.Empty));
					// Removing the handler before adding it keeps exactly one subscription on this
					// client.
					GlobalData.client.OnRecved -= GlobalData.OnRecved_Global;
					GlobalData.client.OnRecved += GlobalData.OnRecved_Global;

					// Connect/MyConnect runs on yet another thread so this thread can poll
					// Connected and report progress while the connection is made.
					Thread thConnect = new Thread(()=> {
						if (GlobalData.boxConfig.IsXp2W) {
							GlobalData.client.Connect();
						}
						else {
							GlobalData.client.MyConnect();
						}
					});
					thConnect.Start();

					SetEnable(false);
					StatusInfo(string.Format("正在连接服务器，已等待 {0} 秒...", 0));
					int count = 0;
					// Polls every 200 ms. count runs 0 to 50 with a sleep each time and breaks at
					// 51, so the wait is about 10.2 s. The label shows count × 0.2, for example 25
					// → "12.5 秒".
					while (true) {
						if (GlobalData.client.Connected) {
							if (tmpClient != null && tmpClient.Connected)
								tmpClient.Disconnect();
							break;
						}

						if (count > 50) break;
						double value = count.ToDouble() * 200 / 1000;
						StatusInfo(string.Format("正在连接服务器，已等待 {0} 秒...", value));
						count++;
						Thread.Sleep(200);
					}
					// Once the main client is up, the temporary QR connection is no longer needed.
					if (tmpClient != null)
						tmpClient.Disconnect();
					if (GlobalData.client.Connected) {
						SetEnable(true);
						StatusInfo("已连接至服务器");
						// Auto login runs UserLogin on this background thread, so its one-second
						// wait loop does not block the UI.
						if (GlobalData.localUser.IsAutoLogin && GlobalData.IsAllowAutoLogin) {
							UserLogin();
						}
					}
					else {
						SetEnable(true);
						StatusInfo("与服务器连接失败，您可：1、选择其他服务器 2、关闭重试");
						GlobalData.client.Disconnect();
					}
				}
				catch (Exception ex) {
					LogUtil.WriteErrLog("ConnectToBoxService", ex.ToString());
				}

			});
			th.Start();
		}
		/// <summary>
		/// The temporary connection used only to fetch the QR code and client name.
		/// ConnectToBoxService disconnects it after the main client connects.
		/// </summary>
		public BoxSocketClient tmpClient { get; set; }
		/// <summary>
		/// 使用临时连接获取登录二维码
		/// </summary>
		/// <param name="ServerIP"></param>
		/// <param name="ServerPort"></param>
		private void ConnectToTempServer(string ServerIP, int ServerPort)
		{
			Thread th = new Thread(() => {
				try {
					if (GlobalData.client != null)
						GlobalData.client.CloseClientSocket();
					UserTools.DebugMessage("开始连接");
					// This connection identifies itself with BoxName rather than clientName,
					// because clientName is not known yet.
					tmpClient = new BoxSocketClient(GlobalData.BoxName, ServerIP, ServerPort, new WelcomInfo("tmp盒子;" + GlobalData.BoxName, string.Empty));
					tmpClient.OnRecved += TmpClient_OnRecved;
					Thread thConnect = new Thread(() => {
						if (GlobalData.boxConfig.IsXp2W) {
							tmpClient.Connect();
						}
						else {
							tmpClient.MyConnect();
						}
					});
					thConnect.Start();
					SetEnable(false);
					StatusInfo(string.Format("正在连接服务器，已等待 {0} 秒...", 0));

					int count = 0;
					while (true) {
						if (tmpClient.Connected) {
							UserTools.DebugMessage("连接成功");
							break;
						}

						// Same timing as in ConnectToBoxService: about 10 s in 200 ms steps.
						if (count > 50) break;
						double value = count.ToDouble() * 200 / 1000;
						StatusInfo(string.Format("正在连接服务器，已等待 {0} 秒...", value));
						count++;
						Thread.Sleep(200);
					}

					if (tmpClient.Connected) {
						UserTools.DebugMessage(GlobalData.BoxName);
						StatusInfo("已连接至服务器，正在获取登陆二维码，请稍后...");
						// The IsXp2W flag picks both the connect method above and the last
						// argument to BMessage.GetBytes; both branches otherwise send the same
						// 10037 request.
						if (GlobalData.boxConfig.IsXp2W) {
							tmpClient.Send(BMessage.GetBytes(GlobalData.BoxName, 10037, new UserRegInfo { Name = FormMain.Instance.UserName, PMCode = FormMain.Instance.AgentCode }, false));
						}
						else {
							tmpClient.Send(BMessage.GetBytes(GlobalData.BoxName, 10037, new UserRegInfo { Name = FormMain.Instance.UserName, PMCode = FormMain.Instance.AgentCode }, true));
						}
					}
					else {
						StatusInfo("与服务器连接失败，您可：1、选择其他服务器 2、关闭重试 3、联系管理员解决");
						tmpClient.Disconnect();
					}
					SetEnable(true);
				}
				catch (Exception ex) {
					LogUtil.WriteErrLog("ConnectToTempServer", ex.ToString());
				}

			});
			th.Start();
		}

		/// <summary>
		/// Handles replies on the temporary connection. Only code 20037 is acted on; every other
		/// code is decoded and then ignored. A negative result code only shows its message.
		/// </summary>
		private void TmpClient_OnRecved(object sender, MessagePackage e)
		{
			if (e == null) return;
			try {
				var result = BMessage.GetResult(GlobalData.BoxName, e.Data, e.Is7z);
				if (result == null) return;

				if (result.Code < 0) {
					StatusInfo(result.Message);
					return;
				}
				
				switch (e.Code) {
				case 20037:
					UserTools.DebugMessage("收到20037");
					StatusInfo("收到二维码数据，请扫描或登录！");
					if (result.OtherData == null) return;
					// Storing clientName here is what makes a later SelectServer go straight to
					// ConnectToBoxService.
					GlobalData.clientName = result.OtherData.ToString();
					UserTools.DebugMessage("clientName = " + GlobalData.clientName);
					WXMTime = DateUtils.TimeTicks;
					try {
						// result.Message is used as the image URL. The download runs on the
						// receive thread, and only the PictureBox assignment is marshalled to the
						// UI.
						using (Stream stream = WebRequest.Create(result.Message).GetResponse().GetResponseStream()) {
							// GDI+ 要求图片的流一直打开：复制成不依赖流的位图
							using (Image image = Image.FromStream(stream))
								GlobalData.wxImage = new Bitmap(image);
							OnUiThread(() => this.WeChatQR.Image = GlobalData.wxImage);
						}
						// Opens the main client while the QR code is on screen; that method then
						// drops tmpClient.
						ConnectToBoxService(GlobalData.localUser.ServerIP, GlobalData.localUser.ServerPort);
					}
					catch (Exception ex) {
						LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
					}
					break;
				}
			}
			catch (Exception ex) {
				LogUtil.WriteErrLog("用户登录", ex.ToString());
			}
		}

		/// <summary>
		/// Wakes every second so it stops within about a second after IsRuning is cleared. Every
		/// 30th tick (flg 30, 60, …) it sends message 90000, but only while the main client is
		/// connected.
		/// </summary>
		private void SendHeart(object state)
		{
			try {
				int flg = 0;
				while (IsRuning) {
					Thread.Sleep(1000);
					flg++;
					if (flg % 30 == 0) {
						if (GlobalData.client != null && GlobalData.client.Connected) {
							GlobalData.BoxSend(90000, string.Empty);
						}
					}
				}
			}
			catch (Exception ex) {
				LogUtil.WriteErrLog("SendHeart", ex.ToString());
			}

		}

		/// <summary>
		/// 在接收、连接或登录线程上调用时，把 action 交给界面线程执行并返回 true；
		/// 在界面线程上，或窗口已关闭（没有句柄）时返回 false
		/// </summary>
		private bool ToUiThread(MethodInvoker action)
		{
			// Before the handle exists or after it is gone, the action runs on the calling thread
			// instead of being marshalled.
			if (!InvokeRequired || !IsHandleCreated)
				return false;
			Invoke(action);
			return true;
		}

		/// <summary>
		/// 控件只在界面线程上修改；窗口已关闭时直接执行
		/// </summary>
		private void OnUiThread(MethodInvoker action)
		{
			if (!ToUiThread(action))
				action();
		}

		/// <summary>
		/// Locks or unlocks server switching and the login button while a connect thread waits.
		/// Called off the UI thread, it re-invokes itself there.
		/// </summary>
		private void SetEnable(bool result)
		{
			if (ToUiThread(() => SetEnable(result)))
				return;
			this.radBJ.Enabled = result;
			this.radGZ.Enabled = result;
			this.radSH.Enabled = result;
			this.radCD.Enabled = result;
			this.radXA.Enabled = result;
			this.radHZ.Enabled = result;
			this.radNJ.Enabled = result;
			this.radWH.Enabled = result;
			this.radCQ.Enabled = result;
			this.radCS.Enabled = result;
			this.btnLogin.Enabled = result;
		}

		/// <summary>
		/// Shows the server's load number in the label of the current server's radio button.
		/// OtherData must convert to an int.
		/// </summary>
		public void P20000(ServiceRetData result)
		{
			// 服务器回复在接收线程上到达
			if (ToUiThread(() => P20000(result)))
				return;
			this.btnLogin.Enabled = true;
			if (result.OtherData == null) return;
			int count = Convert.ToInt32(result.OtherData);
			ShowServerInfo(count);
		}

		/// <summary>
		/// 收到二维码数据并保存数据
		/// </summary>
		/// <param name="result"></param>
		public void P20037(ServiceRetData result)
		{
			// Does the same work as the 20037 branch of TmpClient_OnRecved, but it does not open
			// the main connection afterwards.
			WXMTime = DateUtils.TimeTicks;
			StatusInfo("收到二维码数据，请扫描或登录！");
			if (result.OtherData == null) return;

			GlobalData.clientName = result.OtherData.ToString();
			try {
				using (Stream stream = WebRequest.Create(result.Message).GetResponse().GetResponseStream()) {
					// GDI+ 要求图片的流一直打开：复制成不依赖流的位图
					using (Image image = Image.FromStream(stream))
						GlobalData.wxImage = new Bitmap(image);
					OnUiThread(() => this.WeChatQR.Image = GlobalData.wxImage);
				}
			}
			catch (Exception ex) {
				LogUtil.WriteErrLog(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// 处理登录结果
		/// </summary>
		/// <param name="result"></param>
		public void P26002(ServiceRetData result)
		{
			// Name, the save-password choice and the auto-login choice are written to localUser
			// before the result is checked, so a failed attempt still updates and saves them.
			if (ToUiThread(() => P26002(result)))
				return;
			try {
				//保存上次的用户名和密码 为auto使用
				GlobalData.localUser.UserName = this.txtName.Text.Trim();
				if (chkIsSave.Checked)
					GlobalData.localUser.Password = this.txtPassword.Text.Trim();
				else
					GlobalData.localUser.Password = string.Empty;
				if (chkIsAutoLogin.Checked) {
					GlobalData.localUser.IsAutoLogin = true;
				}
				else {
					GlobalData.localUser.IsAutoLogin = false;
				}
				// A failed login unlocks the inputs. Saving the config here means the next attempt
				// starts from the updated choices.
				if (result.Code < 0) {
					SetCtrlState(true);
					LogUtil.WriteErrLog("26002", result.DebugMessage);

					UserTools.WriteUserConfigInfo(GlobalData.localUser);
					return;
				}
				// Stops the heartbeat loop; the login is done.
				IsRuning = false;
				GlobalData.localUser.ErrCount = 0;

				UserTools.WriteUserConfigInfo(GlobalData.localUser);
				DataRow ur = result.Data.Tables["UserInfo"].Rows[0];
				// The password is DES-encrypted the same way as in UserLogin before it is handed
				// to CreateUserInfo.
				UserTools.CreateUserInfo(result.Data, this.txtName.Text.Trim(), EncryptString.DESEncrypt(this.txtPassword.Text.Trim(), "<DES_KEY>"));
				GlobalData.client.Welcom.UserName = this.txtName.Text.Trim();
				// Setting IsLogon ends the wait loop in UserLogin.
				GlobalData.IsLogon = true;
				GlobalData.BoxSend(16003, string.Empty);
				userRun.Hide();
				userRun.Stop();
			}
			catch (Exception ex) {
				LogUtil.WriteErrLog("用户登录", ex.ToString());
			}

		}

		/// <summary>
		/// Picks the button and city for the current server code, with unknown codes falling back
		/// to Beijing. It then sets the label text and colour from the load count.
		/// </summary>
		private void ShowServerInfo(int count)
		{
			string serverName = string.Empty;
			RadioButton rad = null;
			switch (GlobalData.localUser.Server) {
			case "SH":
				serverName = "上海";
				rad = radSH;
				break;
			case "GZ":
				serverName = "广州";
				rad = radGZ;
				break;
			case "CD":
				serverName = "成都";
				rad = radCD;
				break;
			case "XA":
				serverName = "西安";
				rad = radXA;
				break;
			case "HZ":
				serverName = "杭州";
				rad = radHZ;
				break;
			case "NJ":
				serverName = "南京";
				rad = radNJ;
				break;
			case "WH":
				serverName = "武汉";
				rad = radWH;
				break;
			case "CQ":
				serverName = "重庆";
				rad = radCQ;
				break;
			case "CS":
				serverName = "专用";
				rad = radCS;
				break;
			default:
				serverName = "北京";
				rad = radBJ;
				break;
			}
			string state = string.Empty;
			Color c = Color.Green;
			// Bands: up to 600 is green "畅通", 601–1000 is Peru "繁忙", 1001–1534 is red "拥挤", and
			// 1535 and above is gray "上限". For example, SH with count 800 becomes "上海(繁忙)" in
			// Peru.
			if (count <= 600) {
				state = "畅通";
				c = Color.Green;
			}
			if (count > 600 && count <= 1000) {
				state = "繁忙";
				c = Color.Peru;
			}
			if (count > 1000 && count < 1535) {
				state = "拥挤";
				c = Color.Red;
			}
			if (count >= 1535) {
				state = "上限";
				c = Color.Gray;
			}
			string sInfo = string.Format("{0}({1})", serverName, state);
			rad.Text = sInfo;
			rad.ForeColor = c;
		}



		/// <summary>
		/// CheckedChanged fires on both the button being ticked and the one being unticked. The
		/// Checked test makes only the newly ticked one call SelectServer.
		/// </summary>
		private void radBJ_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radBJ.Checked) SelectServer("BJ");
		}

		private void radSH_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radSH.Checked) SelectServer("SH");
		}

		private void radGZ_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radGZ.Checked) SelectServer("GZ");
		}
		private void radCD_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radCD.Checked) SelectServer("CD");
		}
		private void radXA_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radXA.Checked) SelectServer("XA");
		}
		private void radHZ_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radHZ.Checked) SelectServer("HZ");
		}
		private void radNJ_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radNJ.Checked) SelectServer("NJ");
		}
		private void radWH_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radWH.Checked) SelectServer("WH");
		}
		private void radCQ_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radCQ.Checked) SelectServer("CQ");
		}
		private void radCS_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radCS.Checked) SelectServer("CS");
		}


		/// <summary>
		/// Errors from Focus are swallowed.
		/// </summary>
		private void SetFocus(Control ctl)
		{
			try {
				ctl.Focus();
			}
			catch {
			}
		}

		private void StatusInfo(string info)
		{
			if (ToUiThread(() => StatusInfo(info)))
				return;
			try {
				this.labelInfo.Text = info;
			}
			catch {
			}
		}

		private bool CheckValue()
		{
			bool valid = false;
			// Called from a worker thread, it runs itself on the UI thread and passes the answer
			// back through the captured valid.
			if (ToUiThread(() => valid = CheckValue()))
				return valid;
			if (string.IsNullOrEmpty(this.txtName.Text.Trim())) {
				StatusInfo("用户名不能为空！");
				SetFocus(this.txtName);
				return false;
			}
			else if (string.IsNullOrEmpty(this.txtPassword.Text.Trim())) {
				StatusInfo("密码不能为空！");
				SetFocus(this.txtPassword);
				return false;
			}
			return true;
		}

		/// <summary>
		/// false makes the fields read-only, disables server and login buttons, and shows the
		/// userRun progress strip; true reverses all of that.
		/// </summary>
		private void SetCtrlState(bool value)
		{
			if (ToUiThread(() => SetCtrlState(value)))
				return;
			try {
				txtName.ReadOnly = !value;
				txtPassword.ReadOnly = !value;
				this.radBJ.Enabled = value;
				this.radSH.Enabled = value;
				this.radGZ.Enabled = value;
				this.radCD.Enabled = value;
				this.radXA.Enabled = value;
				this.radHZ.Enabled = value;
				this.radNJ.Enabled = value;
				this.radWH.Enabled = value;
				this.radCQ.Enabled = value;
				this.radCS.Enabled = value;
				this.btnLogin.Enabled = value;
				if (!value) {
					userRun.Show();
					userRun.Start();
				}
				else {
					userRun.Hide();
					userRun.Stop();
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Blocks until the login reply arrives, so it must be called off the UI thread, as
		/// btnLogin_Click and ConnectToBoxService do.
		/// </summary>
		private void UserLogin()
		{
			// Both flags are cleared before the request so an old value cannot end the wait early.
			GlobalData.IsCancel = false;
			GlobalData.IsLogon = false;

			try {
				if (!CheckValue()) return;
				SetCtrlState(false);
				// The password is sent DES-encrypted, and the Email field carries the agent code.
				UserRegInfo reg = new UserRegInfo {
					Name = this.txtName.Text.Trim(),
					Password = EncryptString.DESEncrypt(this.txtPassword.Text.Trim(), "<DES_KEY>"),
					Email = FormMain.Instance.AgentCode
				};
				GlobalData.BoxSend(16002, reg);
				int trycount = 0;
				// Polls once a second, up to 120 times (about two minutes). It leaves when P26002
				// sets IsLogon, when IsCancel is set elsewhere, or when the form is no longer
				// visible. That last case returns at once and skips hiding userRun below.
				while (!GlobalData.IsLogon) {
					trycount++;
					if (trycount >= 120) {
						SetCtrlState(true);
						OnUiThread(() => {
							userRun.Show();
							userRun.Start();
						});
						StatusInfo("登录超时，请重试！");
						break;
					}
					if (GlobalData.IsCancel) {
						SetCtrlState(true);
						GlobalData.IsCancel = false;
						break;
					}
					if (!this.Visible) return;
					Thread.Sleep(1000);
				}
				OnUiThread(() => {
					userRun.Hide();
					userRun.Stop();
				});

			}
			catch (Exception ex) {
				LogUtil.WriteErrLog("UserLogin", ex.ToString());
				SetCtrlState(true);
			}
		}

		/// <summary>
		/// Errors from setting the text are swallowed.
		/// </summary>
		public void SetUserValue(string user, string pwd)
		{
			try {
				this.txtName.Text = user;
				this.txtPassword.Text = pwd;
			}
			catch {
			}
		}

		/// <summary>
		/// Clearing IsRuning lets the heartbeat thread end after the form starts closing.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			this.IsRuning = false;
		}

		/// <summary>
		/// The designer also sets DialogResult.Cancel on this button, so the caller of ShowDialog
		/// sees Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.IsRuning = false;
			this.Close();
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			// UserLogin sleeps in a loop, so it runs on its own thread.
			Thread th = new Thread(() => {
				UserLogin();
			});
			th.Start();
		}

		/// <summary>
		/// Auto login needs the saved password, so turning it on also ticks "save".
		/// </summary>
		private void chkIsAutoLogin_CheckedChanged(object sender, EventArgs e)
		{
			if (chkIsAutoLogin.Checked) {
				chkIsSave.Checked = true;
			}
		}

		/// <summary>
		/// Flag for the hidden load-test buttons. buttonTestStop_Click clears it; the loop in
		/// buttonTest_Click checks it.
		/// </summary>
		bool Isrun;
		/// <summary>
		/// Creates up to 300 test clients, one after another, checking Isrun before each. Isrun is
		/// set before the thread starts, so the first check passes.
		/// </summary>
		private void buttonTest_Click(object sender, EventArgs e)
		{
			Thread th = new Thread(() => {
				if (!Isrun) return;
				for (int i = 0; i < 300; i++) {
					if (!Isrun) return;
					NewClient(i);
				}
			});
			Isrun = true;
			th.Start();
		}

		private delegate void NewClientHandle(int index);

		/// <summary>
		/// The index is given as both WelcomInfo values. These test clients are not stored anywhere
		/// in this class.
		/// </summary>
		private void NewClient(int index)
		{
			BoxSocketClient client = new BoxSocketClient("socket.gamebox.example", 17099, new WelcomInfo(index.ToString(), index.ToString()));
			client.OnRecved += Client_OnRecved1;
			client.MyConnect();
		}

		private void Client_OnRecved1(object sender, MessagePackage e)
		{
			BoxSocketClient client = sender as BoxSocketClient;
			if (client == null) return;
			// Only acts when Source reads as a number above 300. It overwrites Source with
			// UserName first, then logs TimeTicks minus the new Source.
			if (client.Welcom.Source.ToInt() > 300) {
				client.Welcom.Source = client.Welcom.UserName;
				LogUtil.WriteDebugLog(string.Format("第【{0}】个 用时【{1}】毫秒", client.Welcom.UserName, DateUtils.TimeTicks - client.Welcom.Source.ToLong()));
			}
		}

		private void buttonTestStop_Click(object sender, EventArgs e)
		{
			Isrun = false;
		}
		private Dictionary<int, BoxSocketClient> TestClients = new Dictionary<int, BoxSocketClient>();
	}
}

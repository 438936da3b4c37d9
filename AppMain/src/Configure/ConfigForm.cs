/*
 * Lets the user edit the current assist configuration in a fixed dialog and save it. The
 * constructor fills the two combo boxes from GlobalData's game URL names and price IDs, then
 * copies the config into the inputs. Saving writes the inputs back onto that same config object
 * before calling the save methods on assist.utils. ShowInfo can be called from any thread to show
 * the reply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppMain.Assist;

namespace AppMain.Configure
{
    /// <summary>
    /// 设置：修改当前配置并保存到服务器（AssistUtils.SaveConfig），ShowInfo 显示服务器的答复
    /// </summary>
    public class ConfigForm : Form
    {
        #region 字段
        private readonly AssistCenter assist;
        private TableLayoutPanel table;
        private TextBox txtName;
        private TextBox txtAccount;
        private TextBox txtPassword;
        private TextBox txtServer;
        private ComboBox cmbUrlName;
        private ComboBox cmbFunctionVer;
        private Button btnSave;
        private Label labInfo;
        #endregion

        #region 构造函数
        public ConfigForm(AssistCenter assist)
        {
            this.assist = assist;
            InitializeComponent();
            // GameUrlList creates an empty list on first read, so this loop needs no null check,
            // while AssistPrices below can be null and is checked.
            foreach (var url in GlobalData.GameUrlList)
            {
                cmbUrlName.Items.Add(url.Name);
            }
            if (GlobalData.AssistPrices != null)
            {
                foreach (var price in GlobalData.AssistPrices)
                {
                    cmbFunctionVer.Items.Add(price.ID);
                }
            }
            Config config = assist.MyConfig;
            if (config != null)
            {
                txtName.Text = config.Name;
                txtAccount.Text = config.Account;
                txtPassword.Text = config.Password;
                txtServer.Text = config.Server;
                cmbUrlName.Text = config.UrlName;
                cmbFunctionVer.Text = config.FunctionVer;
            }
            // Without a loaded config the fields stay empty and saving is disabled, because
            // btnSave_Click writes into assist.MyConfig.
            btnSave.Enabled = config != null;
        }
        #endregion

        #region 保存
        /// <summary>
        /// 显示保存结果
        /// </summary>
        public void ShowInfo(string info)
        {
            // 服务器的答复在通信线程上到达：标签只在界面线程上修改
            if (IsHandleCreated && InvokeRequired)
            {
                // This posts the same call to the UI thread and returns. Before the handle exists,
                // the label is set directly on the calling thread.
                BeginInvoke(new MethodInvoker(() => ShowInfo(info)));
                return;
            }
            labInfo.Text = info;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // This edits the shared config object in place, so the new values are visible to all
            // of its readers even before SaveConfig runs.
            Config config = assist.MyConfig;
            config.Name = txtName.Text;
            config.Account = txtAccount.Text;
            config.Password = txtPassword.Text;
            config.Server = txtServer.Text;
            config.UrlName = cmbUrlName.Text;
            config.FunctionVer = cmbFunctionVer.Text;
            assist.utils.SaveConfig();
            assist.utils.UpdateSaveConfig();
        }
        #endregion

        #region 界面
        private void InitializeComponent()
        {
            table = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            txtName = AddRow("配置名称", new TextBox());
            txtAccount = AddRow("帐号", new TextBox());
            txtPassword = AddRow("密码", new TextBox() { UseSystemPasswordChar = true });
            txtServer = AddRow("区服", new TextBox());
            cmbUrlName = AddRow("游戏地址", new ComboBox());
            cmbFunctionVer = AddRow("功能版本", new ComboBox());
            btnSave = new Button() { Name = "btnSave", Text = "保存", Width = 80 };
            btnSave.Click += btnSave_Click;
            table.Controls.Add(btnSave, 1, table.RowCount++);
            labInfo = new Label() { Name = "labInfo", AutoSize = true, ForeColor = Color.DodgerBlue };
            table.Controls.Add(labInfo, 1, table.RowCount++);

            this.AcceptButton = btnSave;
            this.ClientSize = new Size(360, 260);
            this.Controls.Add(table);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置";
        }

        private T AddRow<T>(string text, T field) where T : Control
        {
            field.Dock = DockStyle.Fill;
            table.Controls.Add(new Label() { Text = text, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            // The field goes into the same row as its label, and only then is RowCount raised. The
            // next AddRow therefore starts a new row.
            table.Controls.Add(field, 1, table.RowCount++);
            return field;
        }
        #endregion
    }
}

namespace Launcher
{
    public class MainForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox cboServer = new System.Windows.Forms.ComboBox();
        private System.Windows.Forms.Label lblThongBao = new System.Windows.Forms.Label();
        private System.Windows.Forms.TextBox txtUserName = new System.Windows.Forms.TextBox();
        private System.Windows.Forms.TextBox txtPassword = new System.Windows.Forms.TextBox();
        private System.Windows.Forms.TextBox txtFullname = new System.Windows.Forms.TextBox();

        public MainForm()
        {
            Text = "Launcher";
            ClientSize = new System.Drawing.Size(360, 220);
            cboServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboServer.SelectedIndexChanged += cboServer_SelectedIndexChanged;
            AddField("Server", cboServer, 12);
            lblThongBao.SetBounds(12, 44, 330, 36);
            Controls.Add(lblThongBao);
            txtPassword.UseSystemPasswordChar = true;
            AddField("Tài khoản", txtUserName, 85);
            AddField("Mật khẩu", txtPassword, 115);
            AddField("Họ tên", txtFullname, 145);
            AddButton("Đăng nhập", 110, btnLogin_Click);
            AddButton("Đăng ký", 230, btnRegister_Click);
        }

        private void AddField(string text, System.Windows.Forms.Control control, int y)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Text = text;
            label.SetBounds(12, y + 3, 95, 20);
            control.SetBounds(110, y, 230, 24);
            Controls.Add(label);
            Controls.Add(control);
        }

        private void AddButton(string text, int x, System.EventHandler click)
        {
            System.Windows.Forms.Button button = new System.Windows.Forms.Button();
            button.Text = text;
            button.SetBounds(x, 180, 110, 28);
            button.Click += click;
            Controls.Add(button);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (!ConfigServer.LoadServer())
            {
                System.Windows.Forms.MessageBox.Show("Không tải được danh sách server.");
            }
            foreach (ListServer server in ConfigServer.listServer)
            {
                cboServer.Items.Add(server.AreaName);
            }
            cboServer.SelectedIndex = 0;
        }

        private void cboServer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ConfigServer.ServerIndex = cboServer.SelectedIndex;
            ListServer server = ConfigServer.listServer[ConfigServer.ServerIndex];
            lblThongBao.Text = server.ThongBao;
            if (ConfigServer.ServerIndex > 0)
            {
                ConfigServer.linkConfig = server.AreaConfig;
                ConfigServer.loadlinkgame();
            }
        }

        private void btnLogin_Click(object sender, System.EventArgs e)
        {
            string msg = "";
            if (!ConfigServer.LoginApi(txtUserName.Text, txtPassword.Text, ref msg))
            {
                System.Windows.Forms.MessageBox.Show(msg);
                return;
            }
            ConfigServer.SaveData();
            System.Windows.Forms.MessageBox.Show("Đăng nhập thành công. Link game: " + ConfigServer.linkflash);
        }

        private void btnRegister_Click(object sender, System.EventArgs e)
        {
            string msg = "";
            ConfigServer.RegisterApi(txtUserName.Text, txtPassword.Text, txtFullname.Text, ref msg);
            System.Windows.Forms.MessageBox.Show(msg);
        }
    }
}

namespace Launcher.Tests
{
    public class GameServer : System.IDisposable
    {
        public const int Port = 8766;
        private readonly System.Diagnostics.Process process;

        public GameServer()
        {
            string script = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/gameserver.py");
            process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("python3", script + " " + Port) { UseShellExecute = false });
            for (int i = 0; ; i++)
            {
                try
                {
                    new System.Net.Sockets.TcpClient("127.0.0.1", Port).Close();
                    break;
                }
                catch (System.Net.Sockets.SocketException) when (i < 50)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("127.0.0.1", Port);
        }

        public void Dispose()
        {
            process.Kill();
        }
    }

    public class ConfigServerTests : Xunit.IClassFixture<GameServer>
    {
        [Xunit.Fact]
        public void SaveData_WritesBundledFileToTemp()
        {
            Xunit.Assert.True(ConfigServer.SaveData());
            Xunit.Assert.Equal(Launcher.Properties.Resources.ico13, System.IO.File.ReadAllBytes(System.IO.Path.GetTempPath() + "\\Launcher.exe"));
        }

        [Xunit.Fact]
        public void LoadServer_ListsServersAfterPlaceholder()
        {
            Xunit.Assert.True(ConfigServer.LoadServer());
            Xunit.Assert.Equal(new[] { "Xin chọn Server", "Server 1", "Server 2" }, System.Linq.Enumerable.Select(ConfigServer.listServer, s => s.AreaName));
        }

        [Xunit.Fact]
        public void LoadServer_FailsWhenListUnreachable()
        {
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:1");
            try
            {
                Xunit.Assert.False(ConfigServer.LoadServer());
            }
            finally
            {
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("127.0.0.1", GameServer.Port);
            }
        }

        [Xunit.Fact]
        public void RegisterThenLogin_GivesTokenWithoutQuotes()
        {
            string msg = "";
            ConfigServer.ServerIndex = 0;
            ConfigServer.RegisterApi("Player", "secret", "Nguyen Van A", ref msg);
            Xunit.Assert.Equal("Đăng ký thành công.", msg);
            Xunit.Assert.True(ConfigServer.LoginApi("player", "secret", ref msg));
            Xunit.Assert.Matches("^[0-9a-f]{32}$", ConfigServer.Token);
        }

        [Xunit.Fact]
        public void LoginAndRegister_RefuseWithTheirMessages()
        {
            string msg = "";
            ConfigServer.ServerIndex = 0;
            ConfigServer.RegisterApi("twice", "secret", "", ref msg);
            ConfigServer.RegisterApi("Twice", "other", "", ref msg);
            Xunit.Assert.Equal("Tên tài khoản đã tồn tại.", msg);
            Xunit.Assert.False(ConfigServer.LoginApi("twice", "wrong", ref msg));
            Xunit.Assert.Equal("Tài khoản hoặc mật khẩu không chính xác.", msg);
            Xunit.Assert.False(ConfigServer.LoginApi("locked", "locked", ref msg));
            Xunit.Assert.Equal("Tài khoản đã bị khóa, liên hệ admin để biết thêm chi tiết.", msg);
            ConfigServer.version = 0;
            bool loggedIn = ConfigServer.LoginApi("twice", "secret", ref msg);
            ConfigServer.version = 1;
            Xunit.Assert.False(loggedIn);
            Xunit.Assert.StartsWith("Đã có phiên bản launcher mới", msg);
            ConfigServer.LoadServer();
            ConfigServer.ServerIndex = 2;
            Xunit.Assert.False(ConfigServer.LoginApi("twice", "secret", ref msg));
            Xunit.Assert.Equal("Server đang bảo trì", msg);
        }

        [Xunit.Fact]
        public void loadlinkgame_ReadsChosenServerConfig()
        {
            ConfigServer.LoadServer();
            ConfigServer.linkConfig = ConfigServer.listServer[1].AreaConfig;
            ConfigServer.loadlinkgame();
            Xunit.Assert.Equal("http://game1.example/", ConfigServer.linkrequest);
            Xunit.Assert.Equal("http://game1.example/flash/", ConfigServer.linkflash);
        }
    }
}

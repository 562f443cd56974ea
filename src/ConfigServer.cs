namespace Launcher
{
    internal class ConfigServer
    {
        public static System.Collections.Generic.List<ListServer> listServer = new System.Collections.Generic.List<ListServer>();

        public static int ServerIndex = 0;

        public static string linkrequest = "";

        public static string linkflash = "https://res43.gn.zing.vn/";

        public static string linkConfig = "";

        public static string Token = "";

        public static string userName = "";

        public static string password = "";
        public static string fullname = "";
        public static int version = 1;
        public static bool LoadServer()
        {
            try
            {
                listServer = new System.Collections.Generic.List<ListServer>();

                listServer.Add(new ListServer
                {
                    AreaID = 0,
                    AreaName = "Xin chọn Server",
                    AreaConfig = ""
                });

                string url = "http://api.gameserver.example/res/AreaNameInfo.xml";
                int maxRedirects = 5;

                for (int i = 0; i < maxRedirects; i++)
                {
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                    request.AllowAutoRedirect = false; // Manually handle redirections

                    using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            using (System.IO.Stream stream = response.GetResponseStream())
                            {
                                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(stream))
                                {
                                    string xmlData = streamReader.ReadToEnd();
                                    System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                                    xmlDocument.LoadXml(xmlData);

                                    foreach (System.Xml.XmlNode node in xmlDocument.SelectNodes("//Info"))
                                    {
                                        var server = new ListServer();
                                        server.AreaID = int.Parse(node.Attributes["AreaID"].Value);
                                        server.AreaName = node.Attributes["AreaName"].Value;
                                        server.AreaConfig = node.Attributes["AreaConfig"].Value;
                                        server.ThongBao = node.Attributes["ThongBao"].Value;
                                        server.BaoTri = node.Attributes["BaoTri"].Value;
                                        listServer.Add(server);
                                    }
                                }
                            }
                            break; // Successfully retrieved data, exit loop
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.Found || response.StatusCode == System.Net.HttpStatusCode.MovedPermanently)
                        {
                            url = response.Headers["Location"];
                        }
                        else
                        {
                            throw new System.Net.WebException(string.Format("Request failed with status code {0}", response.StatusCode));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
                return false;
            }
            return listServer.Count > 1;
        }

        public static bool LoginApi(string UserName, string Password, ref string msg)
        {
            if (ServerIndex > 0 && listServer[ServerIndex].BaoTri == "1")
            {
                msg = "Server đang bảo trì";
                return false;
            }
            userName = UserName;
            password = Password;
            System.Net.WebClient webClient = new System.Net.WebClient();
            webClient.BaseAddress = "http://api.gameserver.example/";
            System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection
            {
            {
                "username",
                userName
            },
            {
                "password",
                password
            },
            {
                "version",
                version.ToString()
            }

        };
            byte[] bytes = webClient.UploadValues("api/LauncherLogin", values);
            string text = System.Text.Encoding.Default.GetString(bytes);
            text = text.Replace("\"", string.Empty);
            if (text == "0")
            {
                msg = "Tài khoản đã bị khóa, liên hệ admin để biết thêm chi tiết.";
                return false;
            }
            if (text == "-99")
            {
                msg = "Đã có phiên bản launcher mới, hãy xóa bản launcher cũ và tải bản cập nhập mới!";
                return false;
            }
            if (text == "1")
            {
                msg = "Tài khoản hoặc mật khẩu không chính xác.";
                return false;
            }
            Token = text;
            return true;
        }

        public static bool SaveData()
        {
            string tempPath = System.IO.Path.GetTempPath() + "\\Launcher.exe";
            byte[] myResources = Launcher.Properties.Resources.ico13;
            try
            {
                System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(System.IO.File.Create(tempPath));
                binaryWriter.Write(myResources);
                binaryWriter.Flush();
                binaryWriter.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static bool RegisterApi(string UserName, string Password, string fullname, ref string msg)
        {
            userName = UserName.ToLower();
            password = Password;
            ConfigServer.fullname = fullname.ToLower();
            System.Net.WebClient webClient = new System.Net.WebClient();
            webClient.BaseAddress = "http://api.gameserver.example/";
            System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection
            {
            {
                "username",
                userName
            },
            {
                "password",
                password
            },
            {
                "fullname",
                ConfigServer.fullname
            },
        };
            byte[] bytes = webClient.UploadValues("api/RegLauncher", values);
            msg = System.Text.Encoding.UTF8.GetString(bytes);

            return true;
        }

        public static void loadlinkgame()
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(linkConfig);
            linkrequest = xmlDoc.SelectSingleNode("/root/config/REQUEST_PATH").Attributes["value"].Value;
            linkflash = xmlDoc.SelectSingleNode("/root/config/FLASHSITE").Attributes["value"].Value;
        }
    }

}

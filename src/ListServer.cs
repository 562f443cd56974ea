namespace Launcher
{
    public class ListServer
    {
        public int AreaID;
        public string AreaName;
        public string AreaConfig;
        public string ThongBao;
        public string BaoTri;
    }
}

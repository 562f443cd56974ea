namespace Launcher.Tests
{
    public class ConfigServerTests
    {
        [Xunit.Fact]
        public void SaveData_WritesBundledFileToTemp()
        {
            Xunit.Assert.True(ConfigServer.SaveData());
            Xunit.Assert.Equal(Launcher.Properties.Resources.ico13, System.IO.File.ReadAllBytes(System.IO.Path.GetTempPath() + "\\Launcher.exe"));
        }
    }
}

namespace Launcher.Properties
{
    internal class Resources
    {
        internal static System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("Launcher.Properties.Resources", typeof(Resources).Assembly);

        internal static byte[] ico13
        {
            get
            {
                return (byte[])ResourceManager.GetObject("ico13");
            }
        }
    }
}

namespace PriraRo.Web.Utils
{
    public static class RegeditUtils
    {
        public static void SetBrowserEmulation(string exeFile)
        {
        }
    }
}

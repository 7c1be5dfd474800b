namespace WelsaZa.Helper
{
    /// <summary>
    /// 启动参数和由它得到的软件、公司
    /// </summary>
    public static class AppSetting
    {
        /// <summary>
        /// 启动时传入的参数 soft=软件&amp;client=公司
        /// </summary>
        public static string InputArgs = "";

        /// <summary>
        /// 软件
        /// </summary>
        public static string Software = "";

        /// <summary>
        /// 公司
        /// </summary>
        public static string Client = "";
    }
}

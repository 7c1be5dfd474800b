using System.Diagnostics;

namespace CloudUpload
{
    /// <summary>
    /// 服务相关的帮助方法
    /// </summary>
    public static class SerivesHelper
    {
        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        /// <param name="url"></param>
        public static void OpenDefaultBrowserUrl(string url)
        {
            Process.Start(url);
        }
    }
}

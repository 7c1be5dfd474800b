/*
 * Appends timestamped lines to a per-day file under the application's Log folder, with one lock
 * serializing writers within the process.
 */
using System;
using System.IO;
using System.Text;

namespace WelsaZa.Helper
{
    /// <summary>
    /// 日志：写入程序目录下 Log 文件夹，每天一个文件
    /// </summary>
    public static class LogHelper
    {
        private static readonly object Locker = new object();

        /// <summary>
        /// 写一行带时间和类型名的日志
        /// </summary>
        /// <param name="t">记录日志的类型</param>
        /// <param name="msg">内容</param>
        public static void WriteLog(Type t, string msg)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + t.FullName + "] " + msg + Environment.NewLine;
            lock (Locker)
            {
                // CreateDirectory runs on every write and does nothing when the folder already
                // exists.
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), line, Encoding.UTF8);
            }
        }
    }
}

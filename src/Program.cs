/*
 * Starts the WPF application. It first ends a second running WelsaZa process, then stores the
 * first command-line argument and splits it on '&' into the Software and Client settings. Only
 * when at least two parts exist does it create, initialize and run App; otherwise it shows a
 * message box and returns. A registry helper finds the highest installed .NET Framework version
 * string.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using WelsaZa.Helper;

namespace WelsaZa
{
    public class Program
    {
        /// <summary>
        /// 接收软件中传递的参数
        /// </summary>
        public static string InputArgs = "";

        /// <summary>
        /// WPF windows need a single-threaded apartment on the thread that runs App.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Mains(args);
        }
        public static void Mains(string[] args)
        {
            try
            {
                var processes = Process.GetProcessesByName("WelsaZa");
                if (processes.Length > 1)
                {
                    // Reading StartTime on a process that has exited, or one without access,
                    // throws; the catch below logs it and startup continues.
                    var newestFirst = processes.OrderByDescending(a => a.StartTime).ToList();
                    // Newest first, so index 1 is the next-newest WelsaZa process; only that one is
                    // killed, even when more than two are running.
                    newestFirst[1].Kill();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(System.Windows.Application), "终止进程失败！" + ex);
            }
            if (args.Length > 0)
            {
                InputArgs = args[0];
                AppSetting.InputArgs = args[0];
                LogHelper.WriteLog(typeof(System.Windows.Application), "接受的参数为：" + InputArgs);
            }
            // Splits AppSetting.InputArgs, not args, so with no argument it uses whatever
            // AppSetting already held.
            string[] ArgParts = AppSetting.InputArgs.Split('&');
            if (ArgParts.Length > 1)
            {
                // Takes the text after the first '='. For example, for "a=xyz" IndexOf gives 1, so
                // the start is 2 and the length is 5-1-1=3, giving "xyz". Without an '=', IndexOf
                // is -1 and the whole part is kept.
                AppSetting.Software = ArgParts[0].Substring(ArgParts[0].IndexOf('=') + 1, ArgParts[0].Length - 1 - ArgParts[0].IndexOf('='));
                AppSetting.Client = ArgParts[1].Substring(ArgParts[1].IndexOf('=') + 1, ArgParts[1].Length - 1 - ArgParts[1].IndexOf('='));

                var app = new WelsaZa.App();

                app.InitializeComponent();
                // Run blocks until the application shuts down.
                app.Run();
            }
            else
            {
                System.Windows.MessageBox.Show("未接收到参数");
            }
        }

        /// <summary>
        /// 检查系统版本
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        private static bool GetDotNetVersion(string version)
        {
            string HighVersion = "0";
            // 读取注册表
            using (RegistryKey rk = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "").OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                foreach (string skName in rk.GetSubKeyNames())
                {
                    if (skName.StartsWith("v"))
                    {
                        RegistryKey sk = rk.OpenSubKey(skName);
                        string Version = (string)sk.GetValue("Version", "");
                        // Versions are compared as strings, character by character, not as
                        // numbers.
                        if (string.Compare(Version, HighVersion) > 0)
                        {
                            HighVersion = Version;
                        }
                        // Only keys with no Version value of their own have their child keys
                        // searched.
                        if (Version != "") continue;
                        foreach (string skn in sk.GetSubKeyNames())
                        {
                            RegistryKey skk = sk.OpenSubKey(skn);
                            Version = (string)skk.GetValue("Version", "");
                            if (string.Compare(Version, HighVersion) > 0)
                            {
                                HighVersion = Version;
                            }
                        }
                    }
                }
            }
            // Returns true only when the highest version found sorts strictly after the requested
            // one.
            return string.Compare(HighVersion, version) > 0;
        }
    }
}

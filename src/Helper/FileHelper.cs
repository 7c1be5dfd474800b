/*
 * Reads one value from an INI-style text file by scanning its lines in order and tracking whether
 * the current line lies inside the wanted section.
 */
using System;
using System.IO;
using System.Text;

namespace order.Helper
{
    /// <summary>
    /// 文件帮助类
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// 读取 INI 文件中 [section] 下 key 的值；文件、节或键不存在时返回 ""
        /// </summary>
        /// <param name="section">节</param>
        /// <param name="key">键</param>
        /// <param name="path">INI 文件路径</param>
        /// <returns></returns>
        public static string IniReadValue(string section, string key, string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                // Every header resets inSection, so only keys under a matching header count; if
                // that section appears more than once, the first matching key in file order wins.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // 节名和键名同 Windows 的 INI 读取一样不区分大小写
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && line.Contains("=") && !line.StartsWith(";"))
                {
                    // Only the first '=' splits the line, so "a = x=y" gives key "a" and value
                    // "x=y".
                    int index = line.IndexOf('=');
                    if (string.Equals(line.Substring(0, index).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(index + 1).Trim();
                    }
                }
            }
            return "";
        }
    }
}

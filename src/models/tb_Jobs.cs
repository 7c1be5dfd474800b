/*
 * Plain data holder for one job record, with auto-properties and an IsDownLoading field that
 * starts false; it has no behaviour or validation of its own.
 */
using System;

namespace WelsaZa.models
{
    /// <summary>
    /// 作品模型类
    /// </summary>
    public class tb_Jobs
    {
        public string jobid { get; set; }
        public string jobName { get; set; }
        public string imagepath { get; set; }
        /// <summary>
        /// Stored as a plain integer, so nothing here limits which status values it may hold.
        /// </summary>
        public Int32 RenderStatus { get; set; }
        public string MD5 { get; set; }
        public string FileServer { get; set; }
        public string ReallyServer { get; set; }
        public string N_ShowTitle { get; set; }

        /// <summary>
        /// 是否正在下载 退出时，断点正在下载的文件
        /// </summary>
        public bool IsDownLoading = false;
    }
}

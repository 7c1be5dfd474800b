using System;
using System.Collections.Generic;

namespace WelsaZa.Model
{
    /// <summary>
    /// 作品查询返回的结果 JOB_SET 
    /// </summary>
    public class JobReturnResult
    {
        /// <summary>
        /// 作品总数量
        /// </summary>
        public System.Int32 JobCount { get; set; }
        /// <summary>
        /// Set separately from JobCount, so it need not match Jobs.Count; stays null until
        /// assigned.
        /// </summary>
        public System.Collections.Generic.List<JobModel> Jobs { get; set; }
    }

    /// <summary>
    /// 作品查询模型
    /// </summary>
    public class JobModel
    {
        /// <summary>
        /// Stays null until assigned, unlike ServerFrom, which starts empty.
        /// </summary>
        public String JobId { get; set; }
        /// <summary>
        /// 排队的位置
        /// </summary>
        public System.Int32 PreCount { get; set; }
        /// <summary>
        /// JOB渲染进度
        /// </summary>
        public System.String Process { get; set; }
        /// <summary>
        /// 领取作品的时间，以此来断定超时
        /// </summary>
        public System.DateTime CreationTime { get; set; }

        /// <summary>
        /// 获取此作品排队的服务器链接地址
        /// </summary>
        public string ServerFrom = "";
    }
}

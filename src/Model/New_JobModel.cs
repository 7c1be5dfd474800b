namespace self.model
{
    /// <summary>
    /// 界面上一个作品（效果图、全景图）显示用的数据
    /// </summary>
    public class New_JobModel
    {
        public string Job_Id { get; set; }
        public string Job_Name { get; set; }
        public string MD5 { get; set; }
        /// <summary>
        /// 网络图片地址
        /// </summary>
        public string URLImagePath { get; set; }
        /// <summary>
        /// 渲染状态
        /// </summary>
        public int Job_Status { get; set; }
        /// <summary>
        /// 本地显示的图片路径
        /// </summary>
        public string ImagePath { get; set; }
        /// <summary>
        /// 右上角显示的文字（排队序号）
        /// </summary>
        public string Show_Title { get; set; }
        public string Company { get; set; }
    }
}

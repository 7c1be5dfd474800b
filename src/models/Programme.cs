namespace WelsaZa.models
{
    /// <summary>
    /// 场景
    /// </summary>
    public class Programme
    {
        /// <summary>
        /// 场景ID
        /// </summary>
        public string Panoramaid { get; set; }
        /// <summary>
        /// 全景图地址
        /// </summary>
        public string PanoramaUrl { get; set; }
        /// <summary>
        /// 场景名称
        /// </summary>
        public string panoramaname { get; set; }
     
        /// <summary>
        /// 地图地址
        /// </summary>
        public string MapPic { get; set; }
        /// <summary>
        /// 地图网页地址
        /// </summary>
        public string MapUrlPic { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public string Effective { get; set; }
    }
}

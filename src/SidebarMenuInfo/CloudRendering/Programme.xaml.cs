/*
 * Card for one programme in the list, holding a models.Programme and showing its map picture, name
 * and expiry text. Its check box gates delete and the online toggle, each a SqlService call on the
 * programme id. A double click opens the panorama page.
 */
using System.Windows.Controls;
using System.Windows.Input;
using WelsaZa.DAL;
using WelsaZa.MainMenuInfo.PicRender;

namespace WelsaZa.SidebarMenuInfo.CloudRendering
{
    /// <summary>
    /// 方案
    /// </summary>
    public partial class Programme : UserControl
    {
        public WelsaZa.models.Programme N_OptModel;
        /// <summary>
        /// 小于 0 表示图片下载失败，不再刷新
        /// </summary>
        public int N_HaveErr = 0;

        public Programme(WelsaZa.models.Programme model)
        {
            InitializeComponent();
            N_OptModel = model;
            ReSet_OptJobModel();
        }

        /// <summary>
        /// Builds the model from separate values and chains to the model constructor, so both paths
        /// display the same way.
        /// </summary>
        public Programme(string MapPic, string panoramaname, string Panoramaid, string PanoramaUrl, string MapUrlPic, string Effective)
            : this(new WelsaZa.models.Programme()
            {
                MapPic = MapPic,
                panoramaname = panoramaname,
                Panoramaid = Panoramaid,
                PanoramaUrl = PanoramaUrl,
                MapUrlPic = MapUrlPic,
                Effective = Effective
            })
        {
        }

        /// <summary>
        /// 按数据重新显示图片、名称和过期时间
        /// </summary>
        public void ReSet_OptJobModel()
        {
            // MapPic is used as a local file path; a missing file or a null path shows no image.
            Obj_Image.Source = XiaoGuo.N_LoadImage(N_OptModel.MapPic);
            Obj_Name.Text = N_OptModel.panoramaname;
            Obj_Effective.Text = N_OptModel.Effective;
        }

        public bool N_Check_IsCheck()
        {
            return Obj_IsCheck.IsChecked == true;
        }

        /// <summary>
        /// 勾选时删除方案
        /// </summary>
        public void N_Check_Delete()
        {
            if (N_Check_IsCheck())
            {
                new SqlService().DeleteFangAn(N_OptModel.Panoramaid);
            }
        }

        /// <summary>
        /// 勾选时上线/下线切换
        /// </summary>
        public void N_Check_ShangXianXiaXian()
        {
            if (N_Check_IsCheck())
            {
                // Running this twice on the same checked card flips the flag back.
                new SqlService().ShangXianXiaXian(N_OptModel.Panoramaid);
            }
        }

        /// <summary>
        /// 双击打开方案的全景页面
        /// </summary>
        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Each double click opens a new PanoList window with the URL exactly as stored.
            new PanoList(N_OptModel.PanoramaUrl).Show();
        }
    }
}

/*
 * Card for one job in the panorama list, bound to a New_JobModel. It reuses XiaoGuo's static
 * image-loading and copy helpers. Its check box drives the bulk actions: callers ask each card
 * whether it is checked, then let it delete, copy or report its job id.
 */
using System;
using System.Windows.Controls;
using self.model;
using WelsaZa.DAL;

namespace WelsaZa.SidebarMenuInfo.CloudRendering
{
    /// <summary>
    /// 全景图
    /// </summary>
    public partial class CRQuery : UserControl
    {
        public New_JobModel N_OptJobModel;
        /// <summary>
        /// 小于 0 表示图片下载失败，不再刷新
        /// </summary>
        public int N_HaveErr = 0;

        public CRQuery(New_JobModel jobModel)
        {
            InitializeComponent();
            N_OptJobModel = jobModel;
            ReSet_OptJobModel();
        }

        /// <summary>
        /// 按数据重新显示图片、名称和排队序号
        /// </summary>
        public void ReSet_OptJobModel()
        {
            // N_LoadImage returns null when the local file is missing, which leaves the image
            // blank until a later refresh.
            Obj_Image.Source = XiaoGuo.N_LoadImage(N_OptJobModel.ImagePath);
            Obj_Name.Text = N_OptJobModel.Job_Name;
            Obj_Title.Text = N_OptJobModel.Show_Title;
        }

        /// <summary>
        /// 刷新线程调用：交给界面线程重新显示
        /// </summary>
        public void ReSet_TitleAndImage()
        {
            // Invoke blocks the calling thread until the UI thread has applied the update, because
            // the controls may only be touched on that thread.
            Dispatcher.Invoke(new Action(ReSet_OptJobModel));
        }

        public bool N_Check_IsCheck()
        {
            return Obj_IsCheck.IsChecked == true;
        }

        /// <summary>
        /// 勾选时返回 Jobid，否则 ""
        /// </summary>
        public string N_Check_RetJobID()
        {
            return N_Check_IsCheck() ? N_OptJobModel.Job_Id : "";
        }

        /// <summary>
        /// 勾选时删除作品
        /// </summary>
        public void N_Check_Delete()
        {
            if (N_Check_IsCheck())
            {
                // Only the database row is removed; the card itself is not taken off the screen
                // here.
                new SqlService().DeleteJob(N_OptJobModel.Job_Id);
            }
        }

        /// <summary>
        /// 勾选时把下载好的图片复制到文件夹
        /// </summary>
        /// <param name="folder">目标文件夹</param>
        /// <param name="IsWater">是否加水印</param>
        public void N_Check_Copy(string folder, bool IsWater)
        {
            if (N_Check_IsCheck())
            {
                XiaoGuo.N_CopyJobImage(N_OptJobModel.Job_Id, folder, IsWater);
            }
        }
    }
}

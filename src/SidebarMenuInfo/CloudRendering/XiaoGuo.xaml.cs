/*
 * Card for one rendered job in the effect-image list, and home of the static helpers that CRQuery
 * and the copy actions share. Check-box changes keep a static, ordered list of checked cards,
 * rebuild from it the comma-joined job ids and image URLs, and copy both into MainWindow for
 * re-download. N_JobImagePath fixes where a job's downloaded picture lives under exePath.
 * N_LoadImage reads that picture without keeping the file open, and N_CopyJobImage copies it out
 * and can watermark it through the main window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using self.model;
using WelsaZa.DAL;
using WelsaZa.MainMenuInfo.PicRender;

namespace WelsaZa.SidebarMenuInfo.CloudRendering
{
    /// <summary>
    /// 效果图
    /// </summary>
    public partial class XiaoGuo : UserControl
    {
        /// <summary>
        /// 勾选的效果图 Jobid，逗号分隔（与 MainWindow.checkboxList 相同）
        /// </summary>
        public static string id = "";
        /// <summary>
        /// 勾选的效果图网络地址，逗号分隔，与 id 一一对应（与 MainWindow.productImageId 相同）
        /// </summary>
        public static string productImageId = "";
        /// <summary>
        /// Shared by every card and kept in the order the boxes were checked; a card stays
        /// referenced here until it is unchecked.
        /// </summary>
        private static readonly List<XiaoGuo> N_CheckedXiaoGuo = new List<XiaoGuo>();

        public New_JobModel N_OptJobModel;
        /// <summary>
        /// 小于 0 表示图片下载失败，不再刷新
        /// </summary>
        public int N_HaveErr = 0;

        public XiaoGuo(New_JobModel jobModel)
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
            Obj_Image.Source = N_LoadImage(N_OptJobModel.ImagePath);
            Obj_Name.Text = N_OptJobModel.Job_Name;
            Obj_Title.Text = N_OptJobModel.Show_Title;
        }

        /// <summary>
        /// 刷新线程调用：交给界面线程重新显示
        /// </summary>
        public void ReSet_TitleAndImage()
        {
            Dispatcher.Invoke(new Action(ReSet_OptJobModel));
        }

        public bool N_Check_IsCheck()
        {
            return Obj_IsCheck.IsChecked == true;
        }

        /// <summary>
        /// 勾选时删除作品
        /// </summary>
        public void N_Check_Delete()
        {
            if (N_Check_IsCheck())
            {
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
                N_CopyJobImage(N_OptJobModel.Job_Id, folder, IsWater);
            }
        }

        /// <summary>
        /// 把 tempPic 下作品的图片复制到文件夹，加水印与 MainWindow.ChongXin 相同
        /// </summary>
        internal static void N_CopyJobImage(string Job_Id, string folder, bool IsWater)
        {
            string imgfile = N_JobImagePath(Job_Id);
            // A job whose picture has not been downloaded is skipped without any message.
            if (!File.Exists(imgfile))
            {
                return;
            }
            string target = Path.Combine(folder, Job_Id + ".jpg");
            // The copy is named after the job id and overwrites any file with the same name.
            File.Copy(imgfile, target, true);
            if (IsWater)
            {
                string rootDirectory = MainWindow.exePath;
                // The two cuts drop the last two segments of exePath, so for "...\root\bin\app"
                // the logo is read from "...\root\logo\logo.png". exePath needs at least two
                // backslashes, or Substring throws, and the main window must be a MainWindow for
                // the cast to succeed.
                rootDirectory = rootDirectory.Substring(0, rootDirectory.LastIndexOf("\\"));
                rootDirectory = rootDirectory.Substring(0, rootDirectory.LastIndexOf("\\"));
                ((MainWindow)Application.Current.MainWindow).ImageWatermark(target, rootDirectory + @"\logo\logo.png", "LT");
            }
        }

        /// <summary>
        /// 作品下载后的本地图片
        /// </summary>
        internal static string N_JobImagePath(string Job_Id)
        {
            return MainWindow.exePath + "\\tempPic\\" + Job_Id + ".jpg";
        }

        /// <summary>
        /// 读入图片后即关闭文件，重新下载时可以删除和改写
        /// </summary>
        internal static BitmapImage N_LoadImage(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            BitmapImage image = new BitmapImage();
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                image.BeginInit();
                // OnLoad decodes the whole file during EndInit, so the stream can be closed right
                // away; the share flags let the file be rewritten or deleted while it is open.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            // Freezing makes the image read-only and usable from any thread.
            image.Freeze();
            return image;
        }

        /// <summary>
        /// 勾选变化：更新重新下载用的 Jobid 和地址列表
        /// </summary>
        private void Obj_IsCheck_Changed(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps each card in the list only once, and re-checking a card
            // moves it to the end. Checking A, B and C gives "A,B,C"; unchecking B then gives
            // "A,C".
            N_CheckedXiaoGuo.Remove(this);
            if (N_Check_IsCheck())
            {
                N_CheckedXiaoGuo.Add(this);
            }
            id = string.Join(",", N_CheckedXiaoGuo.Select(x => x.N_OptJobModel.Job_Id));
            productImageId = string.Join(",", N_CheckedXiaoGuo.Select(x => x.N_OptJobModel.URLImagePath));
            MainWindow.checkboxList = id;
            MainWindow.productImageId = productImageId;
        }

        /// <summary>
        /// 双击打开图片编辑
        /// </summary>
        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            new picture(N_OptJobModel.Job_Id, N_JobImagePath(N_OptJobModel.Job_Id)).Show();
        }
    }
}

/*
 * Drives a WPF window with three tabbed lists: jobs from SqlService.GetJobList with type 1 shown
 * as XiaoGuo tiles, type 2 shown as CRQuery tiles, and FangAn rows shown as Programme tiles. For
 * each list, tiles are cached by id in an N_All_* dictionary. The current page is rebuilt into an
 * N_Show_* list and bound to a panel, and reaching the bottom of a list appends the next page.
 * Images missing on disk are downloaded on background threads and swapped in through the
 * dispatcher. After the first load, a polling thread refreshes the jobs flagged in XiaoGuo_JobId
 * until no flag is set.
 */
using Newtonsoft.Json;
using WelsaZa.DAL;
using WelsaZa.Helper;
using WelsaZa.Model;
using WelsaZa.models;
using WelsaZa.SidebarMenuInfo.CloudRendering;
using WelsaZa.panoceshi;
using order.Helper;
using self.model;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Encoder = System.Drawing.Imaging.Encoder;
using Image = System.Drawing.Image;
using Programme = WelsaZa.SidebarMenuInfo.CloudRendering.Programme;

namespace WelsaZa
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Bounds saved by btnMaximize_Click just before it fills the work area; btnNormal_Click
        /// puts the window back to these values.
        /// </summary>
        Rect rcnormal;

        /// <summary>
        /// Comma-separated job ids and image URLs read by XGChongXin, which splits both on commas
        /// and pairs entry i of one with entry i of the other, so the two strings need the same
        /// order and at least as many URLs as ids.
        /// </summary>
        public static string checkboxList = "";
        public static string productImageId = "";
        /// <summary>
        /// Application base directory. Path builders below append folder names to it directly, and
        /// the logo lookup strips its last two backslash-separated parts, which relies on it ending
        /// with a backslash as the base directory normally does.
        /// </summary>
        public static string exePath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Bindings to exports of the native cxmt3dm.dll, resolved on first call; with no CharSet
        /// given, DllImport marshals the string arguments as ANSI.
        /// </summary>
        [DllImport("cxmt3dm.dll", EntryPoint = "CreateD3dPano")]
        public static extern IntPtr CreateD3dPano(IntPtr hwnd, string CurrentDir);

        [DllImport("cxmt3dm.dll", EntryPoint = "Show3dPano")]
        public static extern bool Show3dPano(string PanoFile);

        [DllImport("cxmt3dm.dll", EntryPoint = "MainCommand")]
        public static extern bool SendCommand(int cmdID, string args);

        private IntPtr HCxD3dWND = IntPtr.Zero;
        private int FuncID_RotView = 5020;

        //功能变量
        private readonly int PageCount = 25;      //一次获取张数
        /// <summary>
        /// Current page of each list, counted from 1. Searches, refreshes and deletes set it back
        /// to 1 before fetching, and reaching the bottom of a list increments it before the next
        /// page is requested.
        /// </summary>
        private int XiaoGuo_PageIndex = 1;
        private int QuanJin_PageIndex = 1;
        private int FangAn_PageIndex = 1;

        /// <summary>
        /// Search text used when a list is reloaded through its N_ReSet_* method. XiaoGuo_SouSuo is
        /// stored by the search button and the XiaoGuo scroll handler, QuanJin_SouSuo only by the
        /// QuanJin scroll handler, and FangAn_SouSuo by both FangAn search handlers, so a reload
        /// can use text older than what the box shows.
        /// </summary>
        private string XiaoGuo_SouSuo = "";
        private string QuanJin_SouSuo = "";
        private string FangAn_SouSuo = "";


        private bool isFirst = false;

        public DispatcherTimer timer = new DispatcherTimer();
        public List<string> idssss = new List<string>();
        /// <summary>
        /// Polling thread created in Window_ContentRendered; it is left as a foreground thread.
        /// </summary>
        Thread shuaxinDT = null;

        /// <summary>
        /// 划过的效果图 Jobid（界面线程添加，刷新线程同时遍历）
        /// </summary>
        private ConcurrentDictionary<string, bool> XiaoGuo_JobId = new ConcurrentDictionary<string, bool>();

        /// <summary>
        /// 预览下载的图片和显示比较
        /// </summary>
        public Dictionary<string, XiaoGuo> N_All_XiaoGuoImages = new Dictionary<string, XiaoGuo>();
        /// <summary>
        /// Tiles of the current view in display order; the copy, delete and edit handlers walk this
        /// list, while N_All_XiaoGuoImages keeps every tile created so far by job id, so a job seen
        /// again reuses its control instead of building a new one.
        /// </summary>
        public List<XiaoGuo> N_Show_XiaoGuoImages = new List<XiaoGuo>();

        /// <summary>
        /// Same pairing for the type 2 job list: the dictionary holds every CRQuery tile by job id
        /// and the list holds those on screen.
        /// </summary>
        public Dictionary<string, CRQuery> N_All_QuanJinImages = new Dictionary<string, CRQuery>();
        public List<CRQuery> N_Show_QuanJinImages = new List<CRQuery>();

        /// <summary>
        /// Same pairing for FangAn tiles, keyed by Panoramaid rather than job id.
        /// </summary>
        public Dictionary<string, Programme> N_All_FangAnImages = new Dictionary<string, Programme>();
        public List<Programme> N_Show_FangAnImages = new List<Programme>();

        /// <summary>
        /// Render server URL mapped to its display name, read from cloudrender.ini in
        /// First_GetData; every queue lookup through N_Get_PaiDui walks it, so before First_GetData
        /// it is empty and no queue data is fetched.
        /// </summary>
        public Dictionary<string, string> N_All_Cloud_IniPath = new Dictionary<string, string>();

        /// <summary>
        /// Folder names relative to exePath until Window_ContentRendered prefixes them. Finished
        /// images live in N_Save_ImageFile, and downloads are written to N_Temporary_ImageFile
        /// first.
        /// </summary>
        public string N_Save_ImageFile = "\\tempPic\\";
        public string N_Temporary_ImageFile = "\\Temporary_ImageFile\\";

        /// <summary>
        /// Index of the selected tab as last passed to SetOptPanelIndex.
        /// </summary>
        public int N_OptPanelIndex = 0;    //记录当前的操作界面类型


        public MainWindow()
        {


            InitializeComponent();
        }


        #region 操作标签切换
        /// <summary>
        /// 选项卡切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // SelectionChanged bubbles in WPF, so a selection change in any selector inside the
            // tabs also arrives here; the handler always reads tabControl.SelectedIndex, and index
            // 2 reloads the FangAn list.
            SetOptPanelIndex(tabControl.SelectedIndex);
        }

        //重新重全景图
        public void GetPanoChongXin(string JobId, string URL, string MD5, int ChongShi = 3)
        {

            // Downloads URL into tempPic\JobId.jpg and checks its MD5. Each recursive call has its
            // own catch, so the final IOException is logged once by the innermost call, the outer
            // calls return normally, and the caller never sees an error. With the default of 3,
            // the file is fetched at most four times.
            try
            {
                // For JobId A1 and a base of D:\Tool\bin\ the target is
                // D:\Tool\bin\tempPic\A1.jpg; the directory check builds the same folder with a
                // doubled separator, which Windows path handling accepts.
                string imgfile = exePath + "tempPic" + "\\" + JobId + ".jpg";
                if (!Directory.Exists(exePath + "\\tempPic\\"))
                {
                    Directory.CreateDirectory(exePath + "\\tempPic\\");
                }

                WebRequest webFile = WebRequest.Create(URL);
                // The bytes are saved as the server sent them, so their MD5 can match the server's.
                using (HttpWebResponse webFileResponse = (HttpWebResponse)webFile.GetResponse())
                using (Stream stream = webFileResponse.GetResponseStream())
                using (FileStream outStream = new FileStream(imgfile, FileMode.Create))
                {
                    stream.CopyTo(outStream);
                }
                string newMd5 = GetMD5HashFromFile(imgfile);
                if (!string.Equals(newMd5, MD5, StringComparison.OrdinalIgnoreCase))
                {
                    // A mismatch is downloaded again, ChongShi more times at most.
                    if (ChongShi <= 0)
                    {
                        throw new IOException("全景图 MD5 校验不一致：" + JobId);
                    }
                    GetPanoChongXin(JobId, URL, MD5, ChongShi - 1);
                }

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "全景图重新从网上下载资源" + ex);
            }
        }


        /// <summary>
        /// 未使用的代码
        /// </summary>
        /// <param name="Softwares"></param>
        /// <param name="panel"></param>
        /// <param name="RenderType"></param>
        /// <param name="JobName"></param>
        /// <param name="Company"></param>
        /// <param name="pagecount"></param>
        /// <param name="pageindex"></param>
        public void InitBoxItems(string Softwares, WrapPanel panel, int RenderType, string JobName, string Company, int pagecount, int pageindex)
        {
            // Runs AddQJItem on a thread-pool thread through the delegate's BeginInvoke and
            // returns at once; when it finishes, QJclose hides the _QJloading overlay. The catch
            // covers only starting the call, not errors raised inside AddQJItem.
            try
            {
                Action<string, WrapPanel, int, string, string, int, int> callLoadUI = new Action<string, WrapPanel, int, string, string, int, int>(AddQJItem);
                callLoadUI.BeginInvoke(Softwares, panel, RenderType, JobName, Company, pagecount, pageindex, new AsyncCallback(QJclose), null);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "全景图查询懒加载" + ex);
            }
        }

        /// <summary>
        /// 加载列表
        /// </summary>
        /// <param name="Softwares"></param>
        /// <param name="panel"></param>
        /// <param name="RenderType"></param>
        /// <param name="JobName"></param>
        /// <param name="pagecount"></param>
        /// <param name="pageindex"></param>
        private void AddQJItem(string Softwares, WrapPanel panel, int RenderType, string JobName, string Company, int pagecount, int pageindex)
        {
        }

        /// <summary>
        /// 全景图关闭
        /// </summary>
        /// <param name="res"></param>
        public void QJclose(IAsyncResult res)
        {
            // The AsyncCallback runs on a pool thread, and WPF controls throw when touched from a
            // thread other than their own, so the overlay change is queued to the window's
            // dispatcher.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                _QJloading.Visibility = Visibility.Hidden;
            }));
        }

        private void TabItem_Loaded_1(object sender, RoutedEventArgs e)
        {

        }


        #endregion

        #region 效果图查询
        /// <summary>
        /// 效果图查询
        /// </summary>
        /// <param name="Softwares"></param>
        /// <param name="panel"></param>
        /// <param name="RenderType"></param>
        /// <param name="JobName"></param>
        /// <param name="pagecount"></param>
        /// <param name="pageindex"></param>
        public void InitBoxXiaoGuoItem(string Softwares, WrapPanel panel, int RenderType, string JobName, int pagecount, int pageindex)
        {
            // The job query runs on the calling thread; the per-job work then moves to a
            // background STA thread. For each job in order, XiaoGuoSet runs on a pool thread while
            // this thread spins until it completes, then XiaoguoGetBang hands the job and panel to
            // the UI thread synchronously, so jobs are handled strictly one at a time.
            try
            {

                SqlService service = new SqlService();
                List<tb_Jobs> joblist = service.GetJobList(Softwares, RenderType, JobName, AppSetting.Client, pagecount, pageindex);
                //重新到网上去下最新的图
                Thread thread = new Thread(new ThreadStart(() =>
                {
                    for (int i = 0; i < joblist.Count; i++)
                    {
                        Action<tb_Jobs> callLoadUI = new Action<tb_Jobs>(XiaoGuoSet);
                        IAsyncResult res = callLoadUI.BeginInvoke(joblist[i], null, null);
                        while (!res.IsCompleted)
                        {
                        };
                        XiaoguoGetBang(joblist[i], panel);

                    }
                }));

                // IsBackground lets the process exit without waiting for this loop to finish.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "效果图查询" + ex);
            }
        }

        /// <summary>
        /// 图片加水印
        /// </summary>
        /// <param name="path">原图片路径</param>
        /// <param name="waterpath">水印图片路径</param>
        /// <param name="location">水印位置： LT 左上 T 上 RT 右上 LC 左中 C 中 RC 右中 LB 左下 B 下 RB 右下</param>
        public void ImageWatermark(string path, string waterpath, string location)
        {
            // Stamps the logo at waterpath onto the image at path, in place. The extension test is
            // case-sensitive, so only lower-case .jpg, .bmp and .jpeg are processed and any other
            // file is left untouched. The output is always JPEG at quality 100, including for .bmp
            // input. Errors are logged, not thrown.
            Image srcImage = null;
            try
            {
                string houzhui = System.IO.Path.GetExtension(path);
                if (houzhui == ".jpg" || houzhui == ".bmp" || houzhui == ".jpeg")
                {
                    DateTime dt = DateTime.Now;
                    string strYear = dt.Year.ToString();
                    string strMonth = dt.Month.ToString();
                    string strDay = dt.Day.ToString();
                    string strHour = dt.Hour.ToString();
                    string strMinute = dt.Minute.ToString();
                    string strSecond = dt.Second.ToString();
                    string strMilliSecond = dt.Millisecond.ToString();

                    // Date parts are joined without zero padding to form a temporary file name; it
                    // only lives until the copy below replaces the original.
                    string NewPath = strYear + strMonth + strDay + strHour + strMinute + strSecond + strMilliSecond;
                    //将要处理的图片和水印图片装载到image对象中
                    srcImage = Image.FromFile(path);
                    float imgPWidth = srcImage.Width;
                    // _w is one eighth of the source width: a 2400 px image gives 2400 / 1200 *
                    // 150 = 300 px. Float division keeps fractions until Convert.ToInt32 rounds,
                    // so a 1000 px image gives 125.
                    int _w = System.Convert.ToInt32(imgPWidth / 1200 * 150);
                    Image waterImage = Image.FromFile(waterpath);
                    Graphics g = Graphics.FromImage(srcImage);
                    // The position is computed from the logo's native size while the draw below
                    // uses the scaled size; for LT, the only location the callers in this class
                    // pass, the corner is fixed at 10,10 and the size does not matter.
                    ArrayList x_y = GetLocation(location, srcImage, waterImage.Width, waterImage.Height);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    // Height keeps the logo's aspect ratio: a 200 x 100 logo drawn 300 wide
                    // becomes 300 * 100 / 200 = 150 high. GetLocation returns boxed floats holding
                    // whole numbers, so ToString yields digits that int.Parse accepts.
                    g.DrawImage(waterImage, new Rectangle(int.Parse(x_y[0].ToString()), int.Parse(x_y[1].ToString()), _w, (_w * waterImage.Height) / waterImage.Width));
                    waterImage.Dispose();
                    g.Dispose();

                    //保存图片
                    EncoderParameter ep;
                    EncoderParameters eps = new EncoderParameters(1);
                    ep = new EncoderParameter(Encoder.Quality, 100L);
                    eps.Param[0] = ep;
                    // Image.FromFile keeps the source file open until the image is disposed, so
                    // the result is saved to a separate file first and copied over the original
                    // only after srcImage is released.
                    string newPath = Path.GetDirectoryName(path) + "\\" + NewPath + houzhui;
                    srcImage.Save(newPath, GetCodecInfo("image/jpeg"), eps);
                    srcImage.Dispose();
                    //两张图都释放后才可复制图片
                    File.Copy(newPath, path, true);
                    if (File.Exists(newPath))
                    {
                        //复制后删除
                        File.Delete(newPath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Releases the original file when the logo cannot be read or drawn.
                srcImage?.Dispose();
                LogHelper.WriteLog(typeof(MainWindow), "图片水印处理方法" + ex);
            }
        }

        /// <summary>
        /// 获取指定编码方式的文件格式
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        private ImageCodecInfo GetCodecInfo(string mimeType)
        {
            // Linear search of the installed encoders by exact MIME string; returns null when none
            // matches, and Image.Save rejects a null encoder. The JPEG encoder is built into GDI+.
            ImageCodecInfo[] CodecInfo = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo ici in CodecInfo)
            {
                if (ici.MimeType == mimeType) return ici;
            }
            return null;
        }

        /// <summary>
        /// 获取位置对应坐标水平垂直方向坐标－确定左上角绘制坐标
        /// </summary>
        /// <param name="location">位置</param>
        /// <param name="img">绘底图Image对象</param>
        /// <param name="width">绘制内容宽度</param>
        /// <param name="height">绘制内容高度</param>
        /// <returns>左上角绘制点坐标，int[0] 水平方向坐标，int[1]垂直方向坐标</returns>
        private static ArrayList GetLocation(string location, Image img, int width, int height)
        {
            // Computes the top-left corner of a width x height box on img for a location code,
            // with a 10 px margin at the top and left and 5 px at the bottom. Integer division
            // happens before the float assignment, so results are whole: an image 1000 wide and a
            // box 201 wide give X = 500 - 100 = 400 for T, C and B. Any unlisted code, null
            // included, falls to the bottom-right case.
            ArrayList alXY = new ArrayList();

            float X = 10;
            float Y = 10;

            if (location == "LT")  //左上
            {
                alXY.Add(X);
                alXY.Add(Y);
            }
            else if (location == "T") //上
            {
                X = img.Width / 2 - width / 2;
                alXY.Add(X);
                alXY.Add(Y);
            }
            else if (location == "RT") //右上
            {
                // Right-aligned cases subtract the full box width with no margin, so the box
                // touches the right edge.
                X = img.Width - width;
            }
            else if (location == "LC") //左中
            {
                // Middle rows place the top edge of the box at half the image height, not its
                // centre.
                Y = img.Height / 2;
            }
            else if (location == "C") //中
            {
                X = img.Width / 2 - width / 2;
                Y = img.Height / 2;
            }
            else if (location == "RC") //右中
            {
                X = img.Width - width;
                Y = img.Height / 2;
            }
            else if (location == "LB") //左下
            {
                Y = img.Height - height - 5;
            }
            else if (location == "B") //下
            {
                X = img.Width / 2 - width / 2;
                Y = img.Height - height - 5;
            }
            else   //右下
            {
                X = img.Width - width;
                Y = img.Height - height - 5;
            }
            alXY.Add(X);
            alXY.Add(Y);
            return alXY;
        }



        /// <summary>
        /// 全景图片复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PL_QuanJin_Copy(object sender, RoutedEventArgs e)
        {
            // Yes in the first prompt asks for watermarked copies. Cancelling the folder dialog
            // ends the handler without copying. Otherwise every shown CRQuery tile receives
            // N_Check_Copy with the chosen folder, and the success message appears once the loop
            // ends.
            bool IsWater;

            MessageBoxResult result = MessageBox.Show("是否要下载有水印的图片？", "", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                IsWater = true;
            }
            else
            {
                IsWater = false;
            }

            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string pathone = dialog.SelectedPath;

                foreach (CRQuery item in N_Show_QuanJinImages)
                {
                    item.N_Check_Copy(pathone, IsWater);
                }
                MessageBox.Show("下载成功");
            }
        }

        /// <summary>
        /// 效果图片复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PL_XiaoGuoTu_Copy(object sender, RoutedEventArgs e)
        {
            // Same flow as PL_QuanJin_Copy, applied to the XiaoGuo tiles in N_Show_XiaoGuoImages.
            bool IsWater = true;

            MessageBoxResult result = MessageBox.Show("是否要下载有水印的图片？", "", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                IsWater = true;
            }
            else
            {
                IsWater = false;
            }

            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string pathone = dialog.SelectedPath;

                foreach (XiaoGuo item in N_Show_XiaoGuoImages)
                {
                    item.N_Check_Copy(pathone, IsWater);
                }
                MessageBox.Show("下载成功");
            }
        }


        /// <summary>
        /// Streams the URL to strLocalFilePath in 1 KB chunks on the calling thread, pumping the
        /// message loop with DoEvents between chunks so a window stays responsive when this runs on
        /// the UI thread. FileMode.Create overwrites an existing file; failures are logged and
        /// rethrown to the caller.
        /// </summary>
        private void GetUrlDownload(string strLocalFilePath, string UrlJobImg)
        {
            try
            {
                try
                {

                    HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(UrlJobImg);
                    HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
                    using (Stream st = myResponse.GetResponseStream())
                    {
                        using (Stream so = new FileStream(strLocalFilePath, FileMode.Create))
                        {
                            byte[] by = new byte[1024];
                            int osize = st.Read(by, 0, by.Length);

                            while (osize > 0)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                so.Write(by, 0, osize);
                                osize = st.Read(by, 0, by.Length);
                            }
                        }
                    }
                }
                catch (Exception)
                {

                    throw;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "下载网络图片" + ex);
                throw ex;
            }
        }


        /// <summary>
        /// 效果图重新下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XGChongXin(object sender, RoutedEventArgs e)
        {
            // Re-downloads every job named in checkboxList using the URL at the same position in
            // productImageId, then clears the static selection on XiaoGuo and reloads page 1 of
            // the XiaoGuo list. Downloads run one after another on the calling thread. Any
            // failure, including a URL list shorter than the id list, stops the loop, is logged
            // and shows one message; jobs already processed keep their new files.
            try
            {
                string jobid = checkboxList;
                string imgPath = productImageId;

                if (jobid != "")
                {
                    MessageBoxResult result = MessageBox.Show("确定要重新下载选中的图？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {



                        //循环更新
                        string[] jobList = jobid.Split(',');
                        string[] imgList = imgPath.Split(',');

                        for (int i = 0; i < jobList.Length; i++)
                        {
                            ChongXin(jobList[i], imgList[i]);
                        }


                        //当前界面的单个重新刷新
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show("成功");

                            XiaoGuo.id = "";
                            XiaoGuo.productImageId = "";
                            Click_XShuaXin("", new RoutedEventArgs());
                        }));



                    }

                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(delegate ()
                    {
                        MessageBox.Show("请先勾选图片");
                    }));

                }

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "重新下载效果图方法：" + ex);
                MessageBox.Show("图片不存在、无法重新下载");
            }

        }

        /// <summary>
        /// Replaces tempPic\JobId.jpg with the file at path and stamps the logo on it. The old file
        /// is deleted only after the server has answered, so a failed request leaves it in place.
        /// Errors are logged and rethrown so XGChongXin stops its loop.
        /// </summary>
        public void ChongXin(string JobId, string path)
        {
            try
            {
                string imgfile = exePath + "tempPic" + "\\" + JobId + ".jpg";

                if (!Directory.Exists(exePath + "\\tempPic\\"))
                {
                    Directory.CreateDirectory(exePath + "\\tempPic\\");
                }


                WebRequest webRequest = WebRequest.Create(path);
                using (WebResponse webResponse = webRequest.GetResponse())
                {
                    if (File.Exists(imgfile))
                    {
                        File.Delete(imgfile);
                    }

                    //获取流
                    using (Stream stream = webResponse.GetResponseStream())
                    //输出流
                    using (Stream outStream = new FileStream(imgfile, FileMode.Create))
                    {
                        byte[] buf = new byte[1024];
                        int readLength = stream.Read(buf, 0, buf.Length);
                        while (readLength > 0)
                        {
                            outStream.Write(buf, 0, readLength);
                            readLength = stream.Read(buf, 0, buf.Length);
                        }
                    }
                }



                string rootDirectory = exePath;
                // The logo sits two levels above the base folder: for D:\Tool\bin\ the first cut
                // gives D:\Tool\bin, the second D:\Tool, and the logo is D:\Tool\logo\logo.png.
                // Without a trailing backslash one more folder would be dropped.
                rootDirectory = rootDirectory.Substring(0, rootDirectory.LastIndexOf("\\"));
                rootDirectory = rootDirectory.Substring(0, rootDirectory.LastIndexOf("\\"));
                string name = rootDirectory + @"\logo\logo.png";

                LogHelper.WriteLog(typeof(XiaoGuo), "本地路径" + name);

                ImageWatermark(imgfile, name, "LT");

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "效果图重新下载：" + ex);
                throw;
            }
        }





        //效果图重新
        public void XiaoGuoSet(tb_Jobs item)
        {
            // Downloads a job's image only when path is not null and tempPic\jobid.jpg does not
            // exist yet, so once the file is there, repeated calls do nothing. The bytes are
            // decoded with Image.FromStream and re-encoded as JPEG, so the saved file is GDI+'s
            // encoding rather than the server's bytes; the logo is stamped afterwards. Exceptions
            // are logged and rethrown.
            try
            {
                string JobId = item.jobid;
                string path = item.imagepath;

                if (path != null)
                {
                    string imgfile = exePath + "tempPic" + "\\" + JobId + ".jpg";
                    if (!Directory.Exists(exePath + "\\tempPic\\"))
                    {
                        Directory.CreateDirectory(exePath + "\\tempPic\\");
                    }
                    if (!File.Exists(imgfile))
                    {
                        WebRequest webFile = WebRequest.Create(path);
                        using (HttpWebResponse webFileResponse = (HttpWebResponse)webFile.GetResponse())
                        {
                            Stream stream = webFileResponse.GetResponseStream();

                            Image image = Image.FromStream(stream);
                            image.Save(imgfile, System.Drawing.Imaging.ImageFormat.Jpeg);
                            image.Dispose();
                        }

                        string rootDirectory = exePath;
                        rootDirectory = rootDirectory.Substring(0, rootDirectory.LastIndexOf("\\"));
                        rootDirectory = rootDirectory.Substring(0, rootDirectory.LastIndexOf("\\"));
                        string name = rootDirectory + @"\logo\logo.png";

                        LogHelper.WriteLog(typeof(XiaoGuo), "本地路径" + name);

                        ImageWatermark(imgfile, name, "LT");

                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "效果图从网上下载资源：" + ex);
                throw;
            }
        }





        //效果图重新
        public void GetXiaoGuoFor(string JobId, string path, string MD5, int ChongShi = 3)
        {
            // Unlike XiaoGuoSet, this always replaces the file and checks it against MD5 before
            // stamping the logo. After the final mismatch, the IOException passes up through every
            // recursive frame, each of which logs and rethrows it, so with the default of 3 it is
            // logged four times and then reaches the caller.
            try
            {
                if (path != null)
                {
                    string imgfile = exePath + "tempPic" + "\\" + JobId + ".jpg";
                    if (!Directory.Exists(exePath + "\\tempPic\\"))
                    {
                        Directory.CreateDirectory(exePath + "\\tempPic\\");
                    }

                    WebRequest webRequest = WebRequest.Create(path);
                    using (WebResponse webResponse = webRequest.GetResponse())
                    {
                        if (File.Exists(imgfile))
                        {
                            File.Delete(imgfile);
                        }


                        //获取流
                        using (Stream stream = webResponse.GetResponseStream())
                        //输出流
                        using (Stream outStream = new FileStream(imgfile, FileMode.Create))
                        {
                            byte[] buf = new byte[1024];
                            int readLength = stream.Read(buf, 0, buf.Length);
                            while (readLength > 0)
                            {
                                outStream.Write(buf, 0, readLength);
                                readLength = stream.Read(buf, 0, buf.Length);
                            }
                        }
                    }
                    webRequest.Abort();
                    // GetMD5HashFromFile returns lowercase hexadecimal; the stored MD5 is compared
                    // without regard to case.
                    string newMd5 = GetMD5HashFromFile(imgfile);
                    if (!string.Equals(MD5, newMd5, StringComparison.OrdinalIgnoreCase))
                    {
                        // A mismatch is downloaded again, ChongShi more times at most; the
                        // download that matches adds the watermark, once.
                        if (ChongShi <= 0)
                        {
                            throw new IOException("效果图 MD5 校验不一致：" + JobId);
                        }
                        GetXiaoGuoFor(JobId, path, MD5, ChongShi - 1);
                        return;
                    }


                    string rootDirectory = exePath;
                    rootDirectory = rootDirectory.Substring(0, rootDirectory.LastIndexOf("\\"));
                    rootDirectory = rootDirectory.Substring(0, rootDirectory.LastIndexOf("\\"));
                    string name = rootDirectory + @"\logo\logo.png";

                    LogHelper.WriteLog(typeof(XiaoGuo), "本地路径" + name);

                    ImageWatermark(imgfile, name, "LT");
                }

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "效果图从网上下载资源：" + ex);
                throw;
            }
        }

        /// <summary>
        /// 获取本地
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static String GetMD5HashFromFile(string fileName)
        {
            // Returns the file's MD5 as 32 lowercase hex characters, two per byte via the x2
            // format. Any error, such as a missing or locked file, returns an empty string instead
            // of throwing; that never equals a 32-character stored hash, so callers treat it as a
            // mismatch.
            try
            {
                using (FileStream file = new FileStream(fileName, System.IO.FileMode.Open))
                {
                    System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    byte[] retVal = md5.ComputeHash(file);

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        sb.Append(retVal[i].ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }


        /// <summary>
        /// 效果图请求
        /// </summary>
        /// <param name="imgpath"></param>
        /// <param name="panel"></param>
        public void XiaoguoGetBang(tb_Jobs imgpath, WrapPanel panel)
        {
            // Dispatcher.Invoke blocks the calling worker until the handler has run on the UI
            // thread, which keeps the per-job steps in InitBoxXiaoGuoItem in order.
            this.Dispatcher.Invoke(new Action<tb_Jobs, WrapPanel>(MainWindow_onXiaoGuoweituo), imgpath, panel);
        }

        private void MainWindow_onXiaoGuoweituo(tb_Jobs item, WrapPanel panel)
        {

        }

        /// <summary>
        /// 效果图暂时不懒加载
        /// </summary>
        /// <param name="Softwares"></param>
        /// <param name="panel"></param>
        /// <param name="RenderType"></param>
        /// <param name="JobName"></param>
        /// <param name="pagecount"></param>
        /// <param name="pageindex"></param>
        public void InitBoxXiaoGuoItems(string Softwares, WrapPanel panel, int RenderType, string JobName, int pagecount, int pageindex)
        {
            try
            {
                // Shows _loading, then runs AddItem on a pool thread; close hides the overlay when
                // AddItem returns. Must be called on the UI thread because _loading is set
                // directly here.
                _loading.Visibility = Visibility.Visible;
                Action<string, WrapPanel, int, string, int, int> callLoadUI = new Action<string, WrapPanel, int, string, int, int>(AddItem);
                callLoadUI.BeginInvoke(Softwares, panel, RenderType, JobName, pagecount, pageindex, new AsyncCallback(close), null);

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "效果图查询" + ex);
                throw;
            }
        }

        /// <summary>
        /// 加载列表
        /// </summary>
        /// <param name="Softwares"></param>
        /// <param name="panel"></param>
        /// <param name="RenderType"></param>
        /// <param name="JobName"></param>
        /// <param name="pagecount"></param>
        /// <param name="pageindex"></param>
        private void AddItem(string Softwares, WrapPanel panel, int RenderType, string JobName, int pagecount, int pageindex)
        {

        }

        /// <summary>
        /// 效果图关闭
        /// </summary>
        /// <param name="res"></param>
        public void close(IAsyncResult res)
        {
            // Hides the overlay through the dispatcher for the same reason as QJclose.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                _loading.Visibility = Visibility.Hidden;
            }));
        }
        #endregion

        #region 方案查询
        /// <summary>
        /// 方案查询
        /// </summary>
        /// <param name="username"></param>
        /// <param name="Company"></param>
        /// <param name="panel"></param>
        /// <param name="FangAnNames"></param>
        public void InitFangan(string username, string Company, WrapPanel panel, string FangAnNames, int pagecount, int pageindex)
        {
            try
            {
                // The whole query and panel rebuild run inside a dispatcher callback, so the
                // database call later executes on the UI thread, not on the caller's thread. The
                // try block covers only the queuing, so an exception from the query surfaces from
                // the dispatcher, outside this catch. The panel is refilled with new Programme
                // controls, not the cached tiles in N_All_FangAnImages.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {

                    SqlService service = new SqlService();
                    List<WelsaZa.models.Programme> fanglist = service.GetFanganList(username, Company, FangAnNames, pagecount, pageindex);

                    panel.Children.Clear();
                    foreach (var item in fanglist)
                    {
                        panel.Children.Add(new Programme(item.MapPic, item.panoramaname, item.Panoramaid, item.PanoramaUrl, item.MapUrlPic, item.Effective));
                    }
                }));


            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "方案查询" + ex);
                throw;
            }

        }





        /// <summary>
        /// 方案查询暂时无用
        /// </summary>
        /// <param name="username"></param>
        /// <param name="Company"></param>
        /// <param name="panel"></param>
        /// <param name="FangAnNames"></param>
        public void InitFangans(string username, string Company, WrapPanel panel, string FangAnNames, int pagecount, int pageindex)
        {

            try
            {
                // Queries and fills the panel from a pool thread through AddFAItem; FAclose then
                // hides _FAloading.
                Action<string, string, WrapPanel, string, int, int> callLoadUI = new Action<string, string, WrapPanel, string, int, int>(AddFAItem);
                callLoadUI.BeginInvoke(username, Company, panel, FangAnNames, pagecount, pageindex, new AsyncCallback(FAclose), null);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(MainWindow), "方案查询" + ex);
                throw;
            }

        }

        private void AddFAItem(string username, string Company, WrapPanel panel, string FangAnNames, int pagecount, int pageindex)
        {

            // Runs on a pool thread, so each Programme control is created inside its own
            // dispatcher callback. Since C# 5, each foreach iteration has a fresh item variable,
            // so every queued lambda sees its own row. These callbacks and the one from FAclose
            // are all queued at Normal priority, which the dispatcher serves in order, so the
            // overlay is hidden after the rows are added.
            SqlService service = new SqlService();
            List<WelsaZa.models.Programme> fanglist = service.GetFanganList(username, Company, FangAnNames, pagecount, pageindex);

            foreach (WelsaZa.models.Programme item in fanglist)
            {

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    panel.Children.Add(new Programme(item.MapPic, item.panoramaname, item.Panoramaid, item.PanoramaUrl, item.MapUrlPic, item.Effective));
                }));
            }
        }

        /// <summary>
        /// 异步加载整个加载完之后关闭页面
        /// </summary>
        /// <param name="res"></param>
        public void FAclose(IAsyncResult res)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                _FAloading.Visibility = Visibility.Hidden;
            }));
        }
        #endregion




        #region 全景图事件相关功能
        private void QuanJinBianJi(object sender, RoutedEventArgs e)
        {
            // Gathers the ids of shown CRQuery tiles whose N_Check_RetJobID is not blank into a
            // comma list with a trailing comma, such as 7,9, for two tiles. With none selected,
            // nothing happens. One id opens the URL from OpenSinNotMap in the default browser when
            // the reply contains http, and shows nothing otherwise; several ids go to
            // GetServicePanoramas, and a reply without http is shown as a server error.
            string PanoramaId = "";
            int SelectCount = 0;

            foreach (CRQuery item in N_Show_QuanJinImages)
            {
                string ret = item.N_Check_RetJobID();
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    PanoramaId += ret + ",";
                    SelectCount++;
                }

            }

            if (SelectCount > 0)
            {
                #region 全景编辑新窗体打开
                if (SelectCount == 1)
                {
                    string SinglePanoramaId = PanoramaId.TrimEnd(',');
                    SinServicesSoapClient services = new SinServicesSoapClient();
                    if (SinglePanoramaId != "" || AppSetting.Client != "")
                    {
                        string retroutUrl = services.OpenSinNotMap(SinglePanoramaId, AppSetting.Client);

                        if (retroutUrl.Contains("http"))
                            CloudUpload.SerivesHelper.OpenDefaultBrowserUrl(retroutUrl);
                    }
                }
                else
                {
                    //编辑前先更新数据
                    PanoramaId = PanoramaId.TrimEnd(',');

                    SqlService service = new SqlService();
                    // The ids are sent as one comma-separated string with the trailing comma
                    // already trimmed.
                    string retStr = service.GetServicePanoramas(AppSetting.Software, PanoramaId, AppSetting.Client);


                    if (retStr.Contains("http"))
                    {
                        CloudUpload.SerivesHelper.OpenDefaultBrowserUrl(retStr);
                    }
                    else
                    {
                        MessageBox.Show("服务器返回错误信息:" + retStr);
                    }

                }

                #endregion
            }
        }

        #endregion


        #region 效果图操作事件
        /// <summary>
        /// 批量删除效果图图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_XiaoGuoDelete(object sender, RoutedEventArgs e)
        {
            // The loop stops at the first checked tile, so IsDelete ends true exactly when some
            // shown tile is checked; with none, or an empty list, no prompt appears. After
            // confirmation, N_Check_Delete is called on every shown tile and the list reloads from
            // page 1.
            bool IsDelete = false;
            foreach (var item in N_Show_XiaoGuoImages)
            {
                IsDelete = item.N_Check_IsCheck();
                if (IsDelete)
                {
                    break;
                }
            }

            if (IsDelete)
            {
                MessageBoxResult result = MessageBox.Show("确定要批量删除选中的图？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.OK)
                {
                    foreach (var item in N_Show_XiaoGuoImages)
                    {
                        item.N_Check_Delete();
                    }
                    MessageBox.Show("删除成功");
                    XiaoGuo_PageIndex = 1;
                    N_ReSet_XiaoGuoTu_Data();
                }
            }
        }
        #endregion


        #region 全景图
        /// <summary>
        /// 全景图批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_QuanJinDelete(object sender, RoutedEventArgs e)
        {
            // Same flow as Click_XiaoGuoDelete for the CRQuery tiles, reloading page 1 of the type
            // 2 list.
            bool IsDelete = false;
            foreach (var item in N_Show_QuanJinImages)
            {
                IsDelete = item.N_Check_IsCheck();
                if (IsDelete)
                {
                    break;
                }
            }

            if (IsDelete)
            {
                MessageBoxResult result = MessageBox.Show("确定要批量删除选中的图？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.OK)
                {
                    foreach (var item in N_Show_QuanJinImages)
                    {
                        item.N_Check_Delete();
                    }
                    MessageBox.Show("删除成功");
                    QuanJin_PageIndex = 1;
                    N_ReSet_QuanJinTu_Data();
                }
            }
        }
        #endregion

        #region 方案编辑
        /// <summary>
        /// 批量删除方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClickDelFAPano(object sender, RoutedEventArgs e)
        {
            // Same flow as Click_XiaoGuoDelete for the FangAn tiles, reloading page 1 of the
            // FangAn list.
            bool IsDelete = false;
            foreach (var item in N_Show_FangAnImages)
            {
                IsDelete = item.N_Check_IsCheck();
                if (IsDelete)
                {
                    break;
                }
            }

            if (IsDelete)
            {
                MessageBoxResult result = MessageBox.Show("确定要批量删除选中的图？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.OK)
                {
                    foreach (var item in N_Show_FangAnImages)
                    {
                        item.N_Check_Delete();
                    }
                    MessageBox.Show("删除成功");
                    FangAn_PageIndex = 1;
                    N_ReSet_FangAnTu_Data();
                }
            }
        }
        #endregion





        #region 窗口调整
        /// <summary>
        /// 鼠标拖动改变窗口的位置
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be down, which this MouseLeftButtonDown handler
            // guarantees; it returns when the button is released.
            this.DragMove();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // Environment.Exit ends the process at once, including the foreground polling thread
            // started in Window_ContentRendered, which would otherwise keep the process running
            // while flagged jobs remain.
            Environment.Exit(0);
        }

        /// <summary>
        /// 最小化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// 最大化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Fills the work area by setting the bounds directly rather than changing WindowState,
            // so the area outside SystemParameters.WorkArea stays uncovered. The previous bounds
            // go to rcnormal first so btnNormal_Click can restore them; a second call without a
            // restore in between overwrites rcnormal with the enlarged bounds.
            this.btnMaximize.Visibility = Visibility.Hidden;
            this.btnNormal.Visibility = Visibility.Visible;
            this.rcnormal = new Rect(this.Left, this.Top, this.Width, this.Height);
            this.Left = 0;
            this.Top = 0;
            Rect rc = System.Windows.SystemParameters.WorkArea;
            this.Width = rc.Width;
            this.Height = rc.Height;

        }


        /// <summary>
        /// 恢复正常大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNormal_Click(object sender, RoutedEventArgs e)
        {
            this.Left = rcnormal.Left;
            this.Top = rcnormal.Top;
            this.Width = rcnormal.Width;
            this.Height = rcnormal.Height;
            this.btnMaximize.Visibility = Visibility.Visible;
            this.btnNormal.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 窗口大小发生变化的时候触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // When the window grows beyond the work area, it is returned to Normal and resized to
            // the work area by btnMaximize_Click; passing null sender and args is fine because
            // that handler reads neither.
            if (this.ActualHeight > SystemParameters.WorkArea.Height || this.ActualWidth > SystemParameters.WorkArea.Width)
            {
                WindowState = WindowState.Normal;
                btnMaximize_Click(null, null);
            }
        }

        /// <summary>
        /// 双击最大化或者最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click toggles between the two sizes. The current state is judged by an
            // exact width match with the work area, so a window dragged by hand to exactly that
            // width counts as maximized.
            if (e.ClickCount == 2)
            {
                if (this.ActualWidth == System.Windows.SystemParameters.WorkArea.Width)
                {
                    btnNormal_Click(null, null);
                }
                else
                {
                    btnMaximize_Click(null, null);
                }
            }
        }

        #endregion

        /// <summary>
        /// 回车触发全景图搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuanJin_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return searches page 1 with the box text but leaves QuanJin_SouSuo unchanged; only
            // ListView_ScrollChanged_QJ copies JobName into that field, and N_ReSet_QuanJinTu_Data
            // reloads with it.
            if (e.Key == Key.Return)
            {
                string selectName = JobName.Text;
                QuanJin_PageIndex = 1;
                N_Get_QuanJinTu_Data(selectName, PageCount, QuanJin_PageIndex);
            }
        }

        /// <summary>
        /// 按钮触发全景图搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuanJinSouSuo(object sender, RoutedEventArgs e)
        {
            string selectName = JobName.Text;
            QuanJin_PageIndex = 1;
            N_Get_QuanJinTu_Data(selectName, PageCount, QuanJin_PageIndex);
        }

        #region 按钮事件
        /// <summary>
        /// 回车触发效果图搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XiaoGuo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Unlike Click_XiaoGuosousuo, Return does not store the text in XiaoGuo_SouSuo, so a
            // later refresh through N_ReSet_XiaoGuoTu_Data uses the earlier text until a scroll or
            // the button updates it.
            if (e.Key == Key.Return)
            {
                string selectName = XiaoJobName.Text;
                XiaoGuo_PageIndex = 1;
                N_Get_XiaoGuoTu_Data(selectName, PageCount, XiaoGuo_PageIndex);
            }
        }

        /// <summary>
        /// 按钮触发效果图搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_XiaoGuosousuo(object sender, RoutedEventArgs e)
        {
            string selectName = XiaoJobName.Text;
            XiaoGuo_SouSuo = selectName;
            XiaoGuo_PageIndex = 1;
            N_Get_XiaoGuoTu_Data(selectName, PageCount, XiaoGuo_PageIndex);
        }

        #endregion 搜索按钮事件
        #region 方案编辑
        /// <summary>
        /// 回车触发方案搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FanAnName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The text is stored before the fetch because N_Get_FangAnTu_Data reads
                // FangAn_SouSuo, not its selectName argument.
                FangAn_SouSuo = FanAnName.Text;
                FangAn_PageIndex = 1;
                N_Get_FangAnTu_Data(FangAn_SouSuo, PageCount, FangAn_PageIndex);
            }
        }
        /// <summary>
        /// 按钮触发方案搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_FangAnsousuo(object sender, RoutedEventArgs e)
        {
            FangAn_SouSuo = FanAnName.Text;
            FangAn_PageIndex = 1;
            N_Get_FangAnTu_Data(FangAn_SouSuo, PageCount, FangAn_PageIndex);
        }
        #endregion 方案查询按钮事件

        #region 全局刷新按钮事件
        /// <summary>
        /// 全景图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_ShuaXin(object sender, RoutedEventArgs e)
        {
            // Reloads page 1 with the stored search text, reusing cached tiles and unchecking
            // those without a download error.
            QuanJin_PageIndex = 1;
            N_ReSet_QuanJinTu_Data();
        }
        /// <summary>
        /// 效果图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_XShuaXin(object sender, RoutedEventArgs e)
        {
            XiaoGuo_PageIndex = 1;
            N_ReSet_XiaoGuoTu_Data();
        }

        /// <summary>
        /// 方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_FAhuaXin(object sender, RoutedEventArgs e)
        {
            FangAn_PageIndex = 1;
            N_ReSet_FangAnTu_Data();

        }



        /// <summary>
        /// ListVIew滚动懒加载  方案列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // offset is the distance left to scroll and is 0 at the bottom: extent 2000, viewport
            // 600 and offset 1400 give 2000 - 1400 - 600 = 0. Requiring VerticalOffset above 0
            // keeps an unscrolled list, whose distance is also 0 when its content exactly fills
            // the view, from loading. Each event that lands exactly on 0 appends one more page.
            var obj = e.OriginalSource as ScrollViewer;
            if (obj == null) return;
            var offset = obj.ExtentHeight - obj.VerticalOffset - obj.ViewportHeight;
            if (obj.VerticalOffset > 0 && 0 == offset)
            {
                //读取下一页数据
                FangAn_PageIndex++;
                N_Get_FangAnTu_LanJiaZai_Data(FangAn_SouSuo, PageCount, FangAn_PageIndex);

            }

        }
        /// <summary>
        /// ListVIew滚动懒加载 全景图列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListView_ScrollChanged_QJ(object sender, ScrollChangedEventArgs e)
        {
            // The search field is refreshed from JobName on every scroll event, even events that
            // load nothing, before the bottom test.
            QuanJin_SouSuo = JobName.Text;
            var obj = e.OriginalSource as ScrollViewer;
            if (obj == null) return;
            var offset = obj.ExtentHeight - obj.VerticalOffset - obj.ViewportHeight;
            if (obj.VerticalOffset > 0 && 0 == offset)
            {
                //读取下一页数据
                QuanJin_PageIndex++;
                N_Get_QuanJinTu_LanJiaZai_Data(QuanJin_SouSuo, PageCount, QuanJin_PageIndex);
            }

        }
        /// <summary>
        /// ListVIew滚动懒加载 效果图列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListView_ScrollChanged_XG(object sender, ScrollChangedEventArgs e)
        {
            var obj = e.OriginalSource as ScrollViewer;
            if (obj == null) return;
            var offset = obj.ExtentHeight - obj.VerticalOffset - obj.ViewportHeight;
            if (obj.VerticalOffset > 0 && 0 == offset)
            {
                //读取下一页数据
                XiaoGuo_SouSuo = XiaoJobName.Text;
                XiaoGuo_PageIndex++;
                N_Get_XiaoGuoTu_LanJiaZai_Data(XiaoGuo_SouSuo, PageCount, XiaoGuo_PageIndex);
            }

        }
        #endregion
        /// <summary>
        /// 效果图加载框显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowButton_Click(object sender, RoutedEventArgs e)
        {
            _loading.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 效果图加载框隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HideButton_Click(object sender, RoutedEventArgs e)
        {
            _loading.Visibility = Visibility.Hidden;
        }

        #region 设置成上线或者下线
        /// <summary>
        /// 方案批量上线或者下线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_SXXian(object sender, RoutedEventArgs e)
        {
            // Calls N_Check_ShangXianXiaXian on every shown FangAn tile, then reloads only the
            // page in FangAn_PageIndex, so after scrolling, the panel keeps just the last loaded
            // page.
            foreach (var item in N_Show_FangAnImages)
            {
                item.N_Check_ShangXianXiaXian();

            }
            N_ReSet_FangAnTu_Data();
        }
        #endregion


        #region 暂时无用方法
        public Dictionary<string, string> N_GetCloud_Ini()
        {
            // The ini path climbs two folders from exePath through the ../../ segments. Up to four
            // servers are read from Server1 to Server4 with display names Name1 to Name4; a pair
            // is kept only when both values are non-blank, so a blank Name2 drops Server2. Two
            // entries with the same URL make Dictionary.Add throw, and this method does not catch
            // it.
            var ini = exePath + "../../" + @"\cloudrender.ini";
            Dictionary<string, string> urlPaths = new Dictionary<string, string>();


            //先从文件中获取渲染服务器地址和对应描述信息
            string url1 = order.Helper.FileHelper.IniReadValue("RenderServer", "Server1", ini);
            string url2 = order.Helper.FileHelper.IniReadValue("RenderServer", "Server2", ini);
            string url3 = order.Helper.FileHelper.IniReadValue("RenderServer", "Server3", ini);
            string url4 = order.Helper.FileHelper.IniReadValue("RenderServer", "Server4", ini);

            string urlname1 = order.Helper.FileHelper.IniReadValue("ServerName", "Name1", ini);
            string urlname2 = order.Helper.FileHelper.IniReadValue("ServerName", "Name2", ini);
            string urlname3 = order.Helper.FileHelper.IniReadValue("ServerName", "Name3", ini);
            string urlname4 = order.Helper.FileHelper.IniReadValue("ServerName", "Name4", ini);

            if (!string.IsNullOrWhiteSpace(url1) && !string.IsNullOrWhiteSpace(urlname1))
            {
                urlPaths.Add(url1, urlname1);
            }

            if (!string.IsNullOrWhiteSpace(url2) && !string.IsNullOrWhiteSpace(urlname2))
            {
                urlPaths.Add(url2, urlname2);
            }

            if (!string.IsNullOrWhiteSpace(url3) && !string.IsNullOrWhiteSpace(urlname3))
            {
                urlPaths.Add(url3, urlname3);
            }

            if (!string.IsNullOrWhiteSpace(url4) && !string.IsNullOrWhiteSpace(urlname4))
            {
                urlPaths.Add(url4, urlname4);
            }

            return urlPaths;
        }

        public List<JobModel> N_Get_PaiDui(Dictionary<string, string> urlPaths)
        {
            // Asks each configured server's CloudRenderService.asmx for GetJobs through
            // CommonServiceHelper and merges the results into one list by JobId. The reply object
            // is serialized to JSON and read back as JobReturnResult, which maps its fields by
            // name. A job reported by several servers keeps one entry whose PreCount, Process,
            // ServerFrom and CreationTime come from the later server in the dictionary's
            // enumeration order. A failing server is skipped silently, so the list can be partial
            // or empty.
            List<JobModel> JobInfoList = new List<JobModel>();

            foreach (KeyValuePair<string, string> item in urlPaths)
            {
                try
                {
                    //1、获取一个指定的服务的Url地址
                    string url = item.Key + "/CloudRenderService.asmx";
                    string nameSpace = "CloudRenderService";
                    string serviceName = "CloudRenderService";
                    //分别为webservice的url，webservice命名空间,webservice类名称

                    CommonServiceHelper csh = new CommonServiceHelper(url, nameSpace, serviceName);
                    //2、获取一个服务器的排队数据并转换

                    object retObj = csh.InvokeWebService("GetJobs", null);

                    if (retObj != null)
                    {
                        string ret = JsonConvert.SerializeObject(retObj);
                        JobReturnResult jobResult = JsonConvert.DeserializeObject<JobReturnResult>(ret);

                        if (jobResult.JobCount > 0 && jobResult.Jobs != null)
                        {
                            foreach (JobModel job in jobResult.Jobs)
                            {
                                // ServerFrom holds the server's display name from the ini, not its
                                // URL.
                                job.ServerFrom = item.Value;
                                JobModel OldData = JobInfoList.Find(x => x.JobId == job.JobId);
                                if (OldData == null)
                                {
                                    JobInfoList.Add(job);
                                }
                                else
                                {
                                    OldData.PreCount = job.PreCount;
                                    OldData.Process = job.Process;
                                    OldData.ServerFrom = job.ServerFrom;
                                    OldData.CreationTime = job.CreationTime;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
            }

            return JobInfoList;
        }


        /// <summary>
        /// 根据任务状态和排队情况得出要显示的文字写入
        /// </summary>
        /// <param name="RenderStatus"></param>
        /// <param name="JobID"></param>
        /// <param name="serverPath"></param>
        /// <param name="paidui"></param>
        /// <returns></returns>
        public string N_SetShowTitle(int RenderStatus, string JobID, string serverPath, List<JobModel> paidui)
        {
            // Status 6 and above give an empty title. Below 6, a job found in the queue shows its
            // PreCount. A job not found shows, for status 2, the count of queue entries on the
            // same server whose Process is max (three such entries give 3), for status 3 the
            // number 0, and for any other value nothing. The server match compares ServerFrom, the
            // configured display name, with the job's FileServer.
            string ret = "";

            if (RenderStatus < 6)
            {
                JobModel OldData = paidui.FindLast(x => x.JobId == JobID);
                if (OldData != null)
                {
                    //从整个列表里面寻找
                    ret = "排队序号:" + OldData.PreCount.ToString();
                }
                else
                {
                    if (RenderStatus == 2)
                    {
                        //正在渲染的
                        int count = paidui.Count(x => x.Process == "max" && x.ServerFrom == serverPath);
                        ret = "排队序号:" + count.ToString();
                    }
                    else if (RenderStatus == 3)
                    {
                        ret = "排队序号:0";
                    }
                }
            }

            return ret;
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 主要执行的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // The folder fields are made absolute here, so running this method a second time would
            // prefix them twice.
            N_Save_ImageFile = exePath + N_Save_ImageFile;
            N_Temporary_ImageFile = exePath + N_Temporary_ImageFile;

            //判断文件是否存在则创建
            Directory.CreateDirectory(N_Save_ImageFile);
            Directory.CreateDirectory(N_Temporary_ImageFile);

            SqlService service = new SqlService();

            // This local string hides the JobName text box for the rest of the method. A reply of
            // 1 selects tab 0 and 2 selects tab 1; any other reply keeps the current tab. The tab
            // change raises SelectionChanged, which reloads data only for tab 2.
            string JobName = service.GetPanoJobScalar(AppSetting.Software, AppSetting.Client);
            if (JobName == "1")
            {
                //效果图
                tabControl.SelectedIndex = 0;
            }
            else if (JobName == "2")
            {
                //全景
                tabControl.SelectedIndex = 1;
            }


            // Order matters: First_GetData loads N_All_Cloud_IniPath and flags unfinished jobs in
            // XiaoGuo_JobId, and the polling thread started next exits at once if nothing is
            // flagged when it starts. That thread is a foreground thread, so it keeps the process
            // alive until its loop ends.
            First_GetData();

            shuaxinDT = new Thread(Get_ReSetData);
            shuaxinDT.Start();
        }

        /// <summary>
        /// 活动窗口的期间时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShuaXinData(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重新刷新需要刷新的东西,只是效果图，不刷新全景图和方案，就算操作的方案也不用刷新
        /// </summary>
        public void Get_ReSetData()
        {
            // Polling loop for jobs that are still in progress. It keeps running while at least
            // one entry in XiaoGuo_JobId is true. Each pass refreshes the flagged tiles, then
            // waits 3000 ms and checks again. Only page 1 of the still-image list (type 1)
            // and the panorama list (type 2) is requested, with an empty search, so a flagged job
            // that sits on a later page is never found here and keeps its true flag.
            while (XiaoGuo_JobId.Values.Contains(true))
            {
                //获取任务数据列表
                List<tb_Jobs> jobsXiaoGuo = new SqlService().GetJobList(AppSetting.Software, 1, "", AppSetting.Client, PageCount, 1);
                List<tb_Jobs> jobsQuanJin = new SqlService().GetJobList(AppSetting.Software, 2, "", AppSetting.Client, PageCount, 1);
                // Queue data is fetched once per pass and shared by every title computed in it.
                List<JobModel> paidui = N_Get_PaiDui(N_All_Cloud_IniPath);

                // Jobs collected here stop being polled after this pass.
                List<string> ErrProgressJobs = new List<string>() { };

                //记录需要退出的任务
                foreach (var item in XiaoGuo_JobId)
                {
                    // Find matches only keys whose flag is still true; a job id present in both
                    // lists is checked twice in one pass.
                    tb_Jobs jobXiaoGuo = jobsXiaoGuo.Find(x => x.jobid == item.Key && item.Value);
                    if (jobXiaoGuo != null)
                    {
                        if (!ReSetImage_AndTitle(jobXiaoGuo, paidui))
                        {
                            ErrProgressJobs.Add(item.Key);
                        }
                    }

                    tb_Jobs jobQuanJin = jobsQuanJin.Find(x => x.jobid == item.Key && item.Value);
                    if (jobQuanJin != null)
                    {
                        if (!ReSetImage_AndTitle(jobQuanJin, paidui))
                        {
                            ErrProgressJobs.Add(item.Key);
                        }
                    }
                }

                // Flags are flipped only after the loop over XiaoGuo_JobId ends. The dictionary is
                // a ConcurrentDictionary, so the UI thread can add jobs while it is enumerated.
                foreach (string jobid in ErrProgressJobs)
                {
                    XiaoGuo_JobId[jobid] = false;
                }

                // Each pass costs two database queries plus one GetJobs call per configured
                // server, so this pause sets the polling load.
                Thread.Sleep(3000);
            }
            shuaxinDT.Abort();
        }

        /// <summary>
        /// 重新设置数据的图片和显示的文字返回值表示有没有并行数据
        /// </summary>
        /// <param name="job"></param>
        /// <param name="paidui"></param>
        /// <returns></returns>
        public bool ReSetImage_AndTitle(tb_Jobs job, List<JobModel> paidui)
        {
            // Called from the polling thread; updates whichever cached tiles exist for the job,
            // XiaoGuo, CRQuery or both. It returns false, ending polling for the job, when a tile
            // holds a download error (N_HaveErr below 0) or when RenderStatus is 6 or more.
            // Example: status 4 returns true and keeps the flag; status 6 switches the image
            // through N_TestHave_*, which may start a download, and returns false.
            if (N_All_XiaoGuoImages.Keys.Contains(job.jobid))
            {
                XiaoGuo xiaoGuo = N_All_XiaoGuoImages[job.jobid];
                if (xiaoGuo.N_HaveErr >= 0)
                {
                    xiaoGuo.N_OptJobModel.ImagePath = N_TestHave_XiaoGuo_Image(job.RenderStatus, job.jobid, job.imagepath);
                    xiaoGuo.N_OptJobModel.Show_Title = N_SetShowTitle(job.RenderStatus, job.jobid, job.FileServer, paidui);
                    xiaoGuo.N_OptJobModel.Job_Status = job.RenderStatus;
                    xiaoGuo.ReSet_TitleAndImage();
                }
                else
                {
                    //本地图片不存在且重新刷新没有从服务器下载到图片
                    return false;
                }
            }


            if (N_All_QuanJinImages.Keys.Contains(job.jobid))
            {
                CRQuery quanJin = N_All_QuanJinImages[job.jobid];
                if (quanJin.N_HaveErr >= 0)
                {
                    quanJin.N_OptJobModel.ImagePath = N_TestHave_QuanJin_Image(job.RenderStatus, job.jobid, job.imagepath);
                    quanJin.N_OptJobModel.Show_Title = N_SetShowTitle(job.RenderStatus, job.jobid, job.FileServer, paidui);
                    quanJin.N_OptJobModel.Job_Status = job.RenderStatus;
                    quanJin.ReSet_TitleAndImage();
                }
                else
                {
                    //本地图片不存在且重新刷新没有从服务器下载到图片
                    return false;
                }
            }

            return job.RenderStatus < 6;
        }
        #endregion



        #region 初始化获取数据
        /// <summary>
        /// 第一次获取数据
        /// </summary>
        public void First_GetData()
        {
            try
            {
                // Loads page XiaoGuo_PageIndex of the type 1 list and page QuanJin_PageIndex of
                // the type 2 list, both 1 at start, with empty search text; FangAn tiles load only
                // when tab 2 is selected. Errors show in a WinForms message box and are rethrown
                // into Window_ContentRendered, which then does not start the polling thread.
                List<tb_Jobs> jobsXiaoGuo = new SqlService().GetJobList(AppSetting.Software, 1, "", AppSetting.Client, PageCount, XiaoGuo_PageIndex);
                List<tb_Jobs> jobQuanJin = new SqlService().GetJobList(AppSetting.Software, 2, "", AppSetting.Client, PageCount, QuanJin_PageIndex);

                N_All_Cloud_IniPath = N_GetCloud_Ini();
                List<JobModel> paidui = N_Get_PaiDui(N_All_Cloud_IniPath);

                N_Show_XiaoGuoImages = N_SetShowXiaoGuoImage(jobsXiaoGuo, paidui);
                N_Show_QuanJinImages = N_SetShowQuanJinImage(jobQuanJin, paidui);

                Bind_Show_XiaoGuo_Image(N_Show_XiaoGuoImages);
                Bind_Show_QuanJin_Image(N_Show_QuanJinImages);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                throw;
            }

        }



        /// <summary>
        /// 设置操作界面的参数状态
        /// </summary>
        /// <param name="index"></param>
        public void SetOptPanelIndex(int index)
        {
            // Every switch to tab 2 reloads page 1 of the FangAn list with the stored search,
            // dropping scrolled pages; tabs 0 and 1 keep what they show.
            N_OptPanelIndex = index;
            if (index == 2)
            {
                FangAn_PageIndex = 1;
                N_Get_FangAnTu_Data(FangAn_SouSuo, PageCount, FangAn_PageIndex);
            }
        }
        #endregion



        #region 效果图的逻辑函数
        public void N_ReSet_XiaoGuoTu_Data()
        {
            // Reloads the current page only, with the stored search text; callers set
            // XiaoGuo_PageIndex to 1 first when they want the first page.
            N_Get_XiaoGuoTu_Data(XiaoGuo_SouSuo, PageCount, XiaoGuo_PageIndex);
        }

        /// <summary>
        /// 降逻辑整合为一个函数需要参数为获取任务的方法对象
        /// </summary>
        /// <param name="selectName"></param>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        public void N_Get_XiaoGuoTu_Data(string selectName, int PageCount, int PageIndex)
        {
            // Replaces the view with one page: fetch jobs, fetch queue data from every server,
            // build or update tiles, then clear and refill Xiaoguo_Panel. Clear empties the old
            // list object before the reference is replaced, so any other holder of that list sees
            // it empty.
            List<tb_Jobs> jobsXiaoGuo = new SqlService().GetJobList(AppSetting.Software, 1, selectName, AppSetting.Client, PageCount, PageIndex);

            //获取排队数据
            List<JobModel> paidui = N_Get_PaiDui(N_All_Cloud_IniPath);
            N_Show_XiaoGuoImages.Clear();
            N_Show_XiaoGuoImages = N_SetShowXiaoGuoImage(jobsXiaoGuo, paidui);
            Bind_Show_XiaoGuo_Image(N_Show_XiaoGuoImages);
        }
        public void N_Get_XiaoGuoTu_LanJiaZai_Data(string selectName, int PageCount, int PageIndex)
        {
            // Appends a page: new tiles go to N_Show_XiaoGuoImages and to the panel one by one
            // without clearing either.
            List<tb_Jobs> jobsXiaoGuo = new SqlService().GetJobList(AppSetting.Software, 1, selectName, AppSetting.Client, PageCount, PageIndex);
            //获取排队数据
            List<JobModel> paidui = N_Get_PaiDui(N_All_Cloud_IniPath);
            List<XiaoGuo> xiaoGuosShow = N_SetShowXiaoGuoImage(jobsXiaoGuo, paidui);
            foreach (XiaoGuo xiaoGuo in xiaoGuosShow)
            {
                N_Show_XiaoGuoImages.Add(xiaoGuo);
                Add_Show_XiaoGuo_Image(xiaoGuo);
            }
        }

        /// <summary>
        /// 根据数据库获取的数据和网络请求的数据绘制显示需要的图
        /// </summary>
        /// <param name="jobs"></param>
        /// <param name="paidui"></param>
        /// <returns></returns>
        public List<XiaoGuo> N_SetShowXiaoGuoImage(List<tb_Jobs> jobs, List<JobModel> paidui)
        {
            // Returns one tile per job in query order, reusing the cached tile when the job id is
            // known. A known tile without an error gets a fresh image, title and status; a tile
            // whose N_HaveErr is below 0 is returned unchanged, keeping its error image. A new job
            // gets a New_JobModel and a new XiaoGuo added to N_All_XiaoGuoImages, which nothing
            // here removes from.
            List<XiaoGuo> showXiaoGuos = new List<XiaoGuo>() { };

            foreach (tb_Jobs job in jobs)
            {
                if (N_All_XiaoGuoImages.Keys.Contains(job.jobid))
                {
                    XiaoGuo xiaoGuo = N_All_XiaoGuoImages[job.jobid];
                    if (xiaoGuo.N_HaveErr >= 0)
                    {
                        xiaoGuo.N_OptJobModel.ImagePath = N_TestHave_XiaoGuo_Image(job.RenderStatus, job.jobid, job.imagepath);
                        xiaoGuo.N_OptJobModel.Show_Title = N_SetShowTitle(job.RenderStatus, job.jobid, job.FileServer, paidui);
                        xiaoGuo.N_OptJobModel.Job_Status = job.RenderStatus;
                        // Unchecking on every rebuild means selections do not survive a search,
                        // refresh or delete.
                        xiaoGuo.Obj_IsCheck.IsChecked = false;
                        xiaoGuo.ReSet_OptJobModel();
                    }
                }
                else
                {
                    New_JobModel opt_Job = new New_JobModel()
                    {
                        Job_Id = job.jobid,
                        Job_Name = job.jobName,
                        MD5 = job.MD5,
                        URLImagePath = job.imagepath,
                        Job_Status = job.RenderStatus,
                        //本地的路径
                        ImagePath = N_TestHave_XiaoGuo_Image(job.RenderStatus, job.jobid, job.imagepath),
                        //右上角的标志

                        Show_Title = N_SetShowTitle(job.RenderStatus, job.jobid, job.FileServer, paidui),

                    };
                    XiaoGuo xiaoGuo1 = new XiaoGuo(opt_Job);
                    N_All_XiaoGuoImages.Add(job.jobid, xiaoGuo1);
                }

                // Both branches leave the id in the cache, so this test passes and every job gets
                // a tile.
                if (N_All_XiaoGuoImages.Keys.Contains(job.jobid))
                {
                    showXiaoGuos.Add(N_All_XiaoGuoImages[job.jobid]);
                }
            }
            return showXiaoGuos;
        }

        /// <summary>
        /// N_TestHave_XiaoGuo_Image 根据状态码测试
        /// </summary>
        /// <param name="RenderStatus">需要根据的渲染状态</param>
        /// <param name="JobID">需要获取的图片名字</param>
        /// <returns>返回判断的路径</returns>
        public string N_TestHave_XiaoGuo_Image(int RenderStatus, string JobID, string UrlPath = "")
        {
            #region
            // Flags jobs below status 6 for the polling loop. TryAdd only adds missing keys, so a
            // job whose flag was already set to false is not flagged again here even if its status
            // drops back below 6.
            if (RenderStatus < 6)
            {
                if (!XiaoGuo_JobId.Keys.Contains(JobID))
                {
                    XiaoGuo_JobId.TryAdd(JobID, true);
                }
            }
            #endregion

            // Status to placeholder: 2 and 3 use WaitingRendering, 4 Rendering, 5
            // NoImageRendering, 7 RenderFailure, 9 SorryYourCredit, and any other value the
            // nothing-image. Only status 6 points at a real image file.
            string path = exePath + "\\NotLoadImage\\nothaveImg.png";
            if (RenderStatus == 2)
            {
                path = exePath + "\\NotLoadImage\\WaitingRendering.png";
            }
            else if (RenderStatus == 3)
            {
                path = exePath + "\\NotLoadImage\\WaitingRendering.png";
            }
            else if (RenderStatus == 4)
            {
                path = exePath + "\\NotLoadImage\\Rendering.png";
            }
            else if (RenderStatus == 5)
            {
                path = exePath + "\\NotLoadImage\\NoImageRendering.png";
            }
            else if (RenderStatus == 6)
            {
                // Status 6 uses the saved file when it exists. Otherwise a background download
                // starts and the nothing-image is returned for now; DownLoad_XiaoGuo_CalBack later
                // swaps in the real image or the server error image. For a cached tile, a file in
                // the temporary folder means a download is already writing, so no second one
                // starts. A first-seen job is not cached yet; its callback is queued to the
                // dispatcher, so when this runs on the UI thread, the tile is cached before the
                // callback looks it up.
                path = N_Save_ImageFile + JobID + ".jpg";
                //不存在就下载
                if (!File.Exists(path))
                {
                    #region 不存在下载
                    if (N_All_XiaoGuoImages.Keys.Contains(JobID))
                    {
                        string TemPath = N_Temporary_ImageFile + JobID + ".jpg";
                        if (!File.Exists(TemPath))
                        {
                            N_DownLoad_XiaoGuo_Image(UrlPath, JobID);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(UrlPath))
                        {
                            N_DownLoad_XiaoGuo_Image(UrlPath, JobID);
                        }
                    }

                    path = exePath + "\\NotLoadImage\\nothaveImg.png";

                    #endregion
                }

            }
            else if (RenderStatus == 7)
            {
                path = exePath + "\\NotLoadImage\\RenderFailure.png";
            }
            else if (RenderStatus == 9)
            {
                path = exePath + "\\NotLoadImage\\SorryYourCredit.png";
            }

            return path;
        }

        /// <summary>
        /// N_DownLoad_Image 异步下载图片专用（避免阻塞当前页面和无效的下载）
        /// </summary>
        /// <param name="urlPath">需要下载的图片网络路径</param>
        /// <param name="JobId">需要下载的图片的文件名</param>
        public void N_DownLoad_XiaoGuo_Image(string urlPath, string JobId)
        {
            #region 多线程
            // One new thread per image, marked background and lowest priority, so downloads
            // neither block the UI nor keep the process alive. The callback runs after
            // DownLoadFileAsync whether the download succeeded or not.
            Thread downLoadThread = new Thread(() =>
            {
                DownLoadFileAsync(urlPath, JobId);
                DownLoad_XiaoGuo_CalBack(JobId);
            });
            downLoadThread.IsBackground = true;
            //此线程将被挂起以便其他线程执行   快速响应
            downLoadThread.Priority = ThreadPriority.Lowest;
            //开启线程
            downLoadThread.Start();
            #endregion
        }
        public void DownLoad_XiaoGuo_CalBack(string JobId)
        {
            // Queued at Background priority, so it runs after normal UI work. A file in
            // N_Save_ImageFile appears only after a whole download has been copied there, so its
            // absence means failure. The tile then gets server_Err.png and N_HaveErr -1, after
            // which the list builders and the polling loop leave its image as it is.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (N_All_XiaoGuoImages.Keys.Contains(JobId))
                {
                    XiaoGuo N_xiaoguo = N_All_XiaoGuoImages[JobId];
                    string xiaoguo = N_Save_ImageFile + JobId + ".jpg";
                    if (!File.Exists(xiaoguo))
                    {
                        xiaoguo = exePath + "\\NotLoadImage\\server_Err.png";
                        N_xiaoguo.N_HaveErr = -1;
                    }

                    N_xiaoguo.N_OptJobModel.ImagePath = xiaoguo;
                    N_xiaoguo.ReSet_OptJobModel();
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// 从URL中获取文件
        /// </summary>
        /// <param name="urlPath"></param>
        /// <param name="JobId"></param>
        public void DownLoadFileAsync(string urlPath, string JobId)
        {
            try
            {
                // Runs synchronously on the caller's thread. The response is written under the
                // temporary folder and copied into N_Save_ImageFile only after the whole stream
                // has been read, then the temporary copy is deleted. File.Delete does not throw
                // for a missing file. All errors are swallowed; a failed download leaves no saved
                // file, which the callbacks read as failure.
                string filePath = N_Temporary_ImageFile + JobId + ".jpg";
                File.Delete(filePath);
                //访问URL路径
                WebRequest webRequest = WebRequest.Create(urlPath);
                //获取响应
                using (WebResponse webResponse = webRequest.GetResponse())
                //获取流
                using (Stream stream = webResponse.GetResponseStream())
                //输出流
                using (Stream outStream = new FileStream(filePath, FileMode.Create))
                {
                    byte[] buf = new byte[1024];
                    int readLength = stream.Read(buf, 0, buf.Length);
                    while (readLength > 0)
                    {
                        outStream.Write(buf, 0, readLength);
                        readLength = stream.Read(buf, 0, buf.Length);
                    }
                }



                // The older saved copy is deleted first because File.Copy without the overwrite
                // flag throws when the target exists.
                string xiaoguo = N_Save_ImageFile + JobId + ".jpg";
                if (File.Exists(xiaoguo))
                {
                    File.Delete(xiaoguo);
                }
                File.Copy(filePath, xiaoguo);
                File.Delete(filePath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 主界面队列显示替换图片
        /// </summary>
        /// <param name="showData"></param>
        public void Bind_Show_XiaoGuo_Image(List<XiaoGuo> showData)
        {
            // Clearing first detaches cached tiles from the panel so they can be added again,
            // since a WPF element can have only one parent.
            this.Xiaoguo_Panel.Children.Clear();
            foreach (XiaoGuo xiaoGuo in showData)
            {
                Xiaoguo_Panel.Children.Add(xiaoGuo);
            }
        }

        /// <summary>
        /// Add 新代码添加方法
        /// </summary>
        /// <param name="showData"></param>
        public void Add_Show_XiaoGuo_Image(List<XiaoGuo> showData)
        {
            foreach (XiaoGuo xiaoGuo in showData)
            {
                Xiaoguo_Panel.Children.Add(xiaoGuo);
            }
        }
        public void Add_Show_XiaoGuo_Image(XiaoGuo showData)
        {
            Xiaoguo_Panel.Children.Add(showData);
        }
        #endregion



        #region 获取全景图逻辑(必须这样没法合并)
        public void N_ReSet_QuanJinTu_Data()
        {
            N_Get_QuanJinTu_Data(QuanJin_SouSuo, PageCount, QuanJin_PageIndex);
        }

        /// <summary>
        /// 降逻辑整合为一个函数需要参数为获取任务的方法对象
        /// </summary>
        /// <param name="selectName"></param>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        public void N_Get_QuanJinTu_Data(string selectName, int PageCount, int PageIndex)
        {
            // Same flow as N_Get_XiaoGuoTu_Data for the type 2 list and QuanJin_Panel.
            List<tb_Jobs> jobsQuanJin = new SqlService().GetJobList(AppSetting.Software, 2, selectName, AppSetting.Client, PageCount, PageIndex);

            //获取排队数据
            List<JobModel> paidui = N_Get_PaiDui(N_All_Cloud_IniPath);
            N_Show_QuanJinImages.Clear();
            N_Show_QuanJinImages = N_SetShowQuanJinImage(jobsQuanJin, paidui);
            Bind_Show_QuanJin_Image(N_Show_QuanJinImages);
        }

        public void N_Get_QuanJinTu_LanJiaZai_Data(string selectName, int PageCount, int PageIndex)
        {
            // Same append flow as N_Get_XiaoGuoTu_LanJiaZai_Data for CRQuery tiles.
            List<tb_Jobs> jobsQuanJin = new SqlService().GetJobList(AppSetting.Software, 2, selectName, AppSetting.Client, PageCount, PageIndex);

            //获取排队数据
            List<JobModel> paidui = N_Get_PaiDui(N_All_Cloud_IniPath);
            List<CRQuery> CRQuerysShow = N_SetShowQuanJinImage(jobsQuanJin, paidui);
            foreach (CRQuery quanJin in CRQuerysShow)
            {
                N_Show_QuanJinImages.Add(quanJin);
                Add_Show_QuanJin_Image(quanJin);
            }
        }

        /// <summary>
        /// 根据数据库获取的数据和网络请求的数据绘制显示需要的图
        /// </summary>
        /// <param name="jobs"></param>
        /// <param name="paidui"></param>
        /// <returns></returns>
        public List<CRQuery> N_SetShowQuanJinImage(List<tb_Jobs> jobs, List<JobModel> paidui)
        {
            // Same caching rules as N_SetShowXiaoGuoImage, applied to CRQuery tiles in
            // N_All_QuanJinImages; new models also carry Company from AppSetting.Client.
            List<CRQuery> showQuanJins = new List<CRQuery>() { };

            foreach (tb_Jobs job in jobs)
            {
                if (N_All_QuanJinImages.Keys.Contains(job.jobid))
                {
                    CRQuery quanJin = N_All_QuanJinImages[job.jobid];
                    if (quanJin.N_HaveErr >= 0)
                    {
                        quanJin.N_OptJobModel.ImagePath = N_TestHave_QuanJin_Image(job.RenderStatus, job.jobid, job.imagepath);
                        quanJin.N_OptJobModel.Show_Title = N_SetShowTitle(job.RenderStatus, job.jobid, job.FileServer, paidui);
                        quanJin.Obj_IsCheck.IsChecked = false;
                        quanJin.ReSet_OptJobModel();
                    }
                }
                else
                {
                    New_JobModel opt_Job = new New_JobModel()
                    {
                        Job_Id = job.jobid,
                        Job_Name = job.jobName,
                        MD5 = job.MD5,
                        URLImagePath = job.imagepath,
                        Job_Status = job.RenderStatus,
                        Company = AppSetting.Client,
                        //本地的路径
                        ImagePath = N_TestHave_QuanJin_Image(job.RenderStatus, job.jobid, job.imagepath),
                        //右上角的标志
                        Show_Title = N_SetShowTitle(job.RenderStatus, job.jobid, job.FileServer, paidui)
                    };
                    CRQuery newQuanJin = new CRQuery(opt_Job);
                    N_All_QuanJinImages.Add(job.jobid, newQuanJin);
                }

                if (N_All_QuanJinImages.Keys.Contains(job.jobid))
                {
                    showQuanJins.Add(N_All_QuanJinImages[job.jobid]);
                }
            }
            return showQuanJins;
        }

        /// <summary>
        /// N_TestHave_QuanJin_Image 根据状态码测试
        /// </summary>
        /// <param name="RenderStatus">需要根据的渲染状态</param>
        /// <param name="JobID">需要获取的图片名字</param>
        /// <returns>返回判断的路径</returns>
        public string N_TestHave_QuanJin_Image(int RenderStatus, string JobID, string UrlPath = "")
        {

            #region
            // Flags go into the same XiaoGuo_JobId dictionary as the type 1 list, so one polling
            // loop covers both lists; the image rules match N_TestHave_XiaoGuo_Image, checked
            // against N_All_QuanJinImages.
            if (RenderStatus < 6)
            {
                if (!XiaoGuo_JobId.Keys.Contains(JobID))
                {
                    XiaoGuo_JobId.TryAdd(JobID, true);
                }
            }
            #endregion

            string path = exePath + "\\NotLoadImage\\nothaveImg.png";
            if (RenderStatus == 2)
            {
                path = exePath + "\\NotLoadImage\\WaitingRendering.png";
            }
            else if (RenderStatus == 3)
            {
                path = exePath + "\\NotLoadImage\\WaitingRendering.png";
            }
            else if (RenderStatus == 4)
            {
                path = exePath + "\\NotLoadImage\\Rendering.png";
            }
            else if (RenderStatus == 5)
            {
                path = exePath + "\\NotLoadImage\\NoImageRendering.png";
            }
            else if (RenderStatus == 6)
            {
                path = N_Save_ImageFile + JobID + ".jpg";
                //不存在就下载
                if (!File.Exists(path))
                {
                    #region 不存在下载
                    if (N_All_QuanJinImages.Keys.Contains(JobID))
                    {
                        string TemPath = N_Temporary_ImageFile + JobID + ".jpg";
                        if (!File.Exists(TemPath))
                        {
                            N_DownLoad_QuanJin_Image(UrlPath, JobID);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(UrlPath))
                        {
                            N_DownLoad_QuanJin_Image(UrlPath, JobID);
                        }
                    }

                    path = exePath + "\\NotLoadImage\\nothaveImg.png";

                    #endregion
                }
            }
            else if (RenderStatus == 7)
            {
                path = exePath + "\\NotLoadImage\\RenderFailure.png";
            }
            else if (RenderStatus == 9)
            {
                path = exePath + "\\NotLoadImage\\SorryYourCredit.png";
            }

            return path;
        }

        /// <summary>
        /// N_DownLoad_Image 异步下载图片专用（避免阻塞当前页面和无效的下载）
        /// </summary>
        /// <param name="urlPath">需要下载的图片网络路径</param>
        /// <param name="JobId">需要下载的图片的文件名</param>
        public void N_DownLoad_QuanJin_Image(string urlPath, string JobId)
        {
            #region 多线程
            // Same thread setup as N_DownLoad_XiaoGuo_Image; both write into the same temporary
            // and saved folders under the job id, so a job id present in both lists shares one
            // file.
            Thread downLoadThread = new Thread(() =>
            {
                DownLoadFileAsync(urlPath, JobId);
                DownLoad_QuanJin_CalBack(JobId);
            });
            downLoadThread.IsBackground = true;
            //此线程将被挂起以便其他线程执行   快速响应
            downLoadThread.Priority = ThreadPriority.Lowest;
            //开启线程
            downLoadThread.Start();


            #endregion
        }
        public void DownLoad_QuanJin_CalBack(string JobId)
        {
            // Same completion check as DownLoad_XiaoGuo_CalBack, applied to the CRQuery tile.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (N_All_QuanJinImages.Keys.Contains(JobId))
                {
                    string quanjin = N_Save_ImageFile + JobId + ".jpg";
                    if (!File.Exists(quanjin))
                    {
                        quanjin = exePath + "\\NotLoadImage\\server_Err.png";
                        N_All_QuanJinImages[JobId].N_HaveErr = -1;

                    }

                    N_All_QuanJinImages[JobId].N_OptJobModel.ImagePath = quanjin;
                    N_All_QuanJinImages[JobId].ReSet_OptJobModel();
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// 主界面队列显示替换图片
        /// </summary>
        /// <param name="showData"></param>
        public void Bind_Show_QuanJin_Image(List<CRQuery> showData)
        {
            QuanJin_Panel.Children.Clear();
            foreach (CRQuery quanJin in showData)
            {
                QuanJin_Panel.Children.Add(quanJin);
            }
        }

        /// <summary>
        /// Add 新代码添加方法
        /// </summary>
        /// <param name="showData"></param>
        public void Add_Show_QuanJin_Image(List<CRQuery> showData)
        {
            foreach (CRQuery quanJin in showData)
            {
                QuanJin_Panel.Children.Add(quanJin);
            }
        }
        public void Add_Show_QuanJin_Image(CRQuery showData)
        {
            QuanJin_Panel.Children.Add(showData);
        }
        #endregion



        #region 获取方案逻辑(必须这样没法合并)
        public void N_ReSet_FangAnTu_Data()
        {
            N_Get_FangAnTu_Data(FangAn_SouSuo, PageCount, FangAn_PageIndex);
        }

        /// <summary>
        /// 降逻辑整合为一个函数需要参数为获取任务的方法对象
        /// </summary>
        /// <param name="selectName"></param>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        public void N_Get_FangAnTu_Data(string selectName, int PageCount, int PageIndex)
        {
            // The query reads the FangAn_SouSuo field rather than selectName; every caller passes
            // that same field, so the two agree. Unlike the job lists, no queue data is involved.
            List<WelsaZa.models.Programme> fangAnList = new SqlService().GetFanganList(AppSetting.Software, AppSetting.Client, FangAn_SouSuo, PageCount, PageIndex);
            N_Show_FangAnImages.Clear();
            N_Show_FangAnImages = N_SetShowFangAnImage(fangAnList);
            Bind_Show_FangAn_Image(N_Show_FangAnImages);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="selectName"></param>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        public void N_Get_FangAnTu_LanJiaZai_Data(string selectName, int PageCount, int PageIndex)
        {
            // This one uses selectName; ListView_ScrollChanged passes FangAn_SouSuo, so both
            // FangAn fetches search the same text. The whole page is added to the panel after the
            // list has been extended.
            List<WelsaZa.models.Programme> fangAnList = new SqlService().GetFanganList(AppSetting.Software, AppSetting.Client, selectName, PageCount, PageIndex);

            List<Programme> FanglistShow = N_SetShowFangAnImage(fangAnList);
            foreach (Programme fangAn in FanglistShow)
            {
                N_Show_FangAnImages.Add(fangAn);

            }
            Add_Show_FangAn_Image(FanglistShow);
        }

        /// <summary>
        /// 根据数据库获取的数据绘制显示需要的图 
        /// </summary>
        /// <param name="jobs"></param>
        /// <returns></returns>
        public List<Programme> N_SetShowFangAnImage(List<WelsaZa.models.Programme> jobs)
        {
            // Keyed by Panoramaid. A cached tile without an error gets the row's name, URLs and
            // Effective value and is unchecked, while its MapPic keeps the value set at creation
            // or by the download callback. A new tile takes the saved file named by MapPic when
            // present, else ZanWuHx.png, and starts a download when that file is missing.
            List<Programme> showFangAns = new List<Programme>() { };

            foreach (WelsaZa.models.Programme job in jobs)
            {
                #region 液面处理
                if (N_All_FangAnImages.Keys.Contains(job.Panoramaid))
                {
                    Programme fangAn = N_All_FangAnImages[job.Panoramaid];
                    if (fangAn.N_HaveErr >= 0)
                    {
                        fangAn.N_OptModel.panoramaname = job.panoramaname;
                        fangAn.N_OptModel.Panoramaid = job.Panoramaid;
                        fangAn.N_OptModel.MapUrlPic = job.MapUrlPic;
                        fangAn.N_OptModel.PanoramaUrl = job.PanoramaUrl;
                        fangAn.N_OptModel.Effective = job.Effective;
                        fangAn.Obj_IsCheck.IsChecked = false;
                        fangAn.ReSet_OptJobModel();
                    }
                }
                else
                {
                    WelsaZa.models.Programme opt_Job = new WelsaZa.models.Programme();
                    opt_Job.panoramaname = job.panoramaname;
                    opt_Job.Panoramaid = job.Panoramaid;
                    opt_Job.MapUrlPic = job.MapUrlPic;
                    opt_Job.PanoramaUrl = job.PanoramaUrl;
                    opt_Job.Effective = job.Effective;
                    //本地的路径
                    opt_Job.MapPic = N_TestHave_FangAn_Image(job.MapPic);
                    Programme newFangAn = new Programme(opt_Job);
                    N_All_FangAnImages.Add(job.Panoramaid, newFangAn);
                    // The existence test uses the MapPic file name, while DownLoadFileAsync saves
                    // under Panoramaid plus .jpg and DownLoad_FangAn_CalBack looks for that name,
                    // so the two match only when MapPic holds that name.
                    if (!File.Exists(N_Save_ImageFile + job.MapPic))
                    {
                        N_DownLoad_FangAn_Image(job.MapUrlPic, job.Panoramaid);
                    }
                }
                #endregion

                if (N_All_FangAnImages.Keys.Contains(job.Panoramaid))
                {
                    showFangAns.Add(N_All_FangAnImages[job.Panoramaid]);
                }
            }
            return showFangAns;
        }


        /// <summary>
        /// N_TestHave_FangAn_Image 检查本地是否存在方案图片
        /// </summary>
        /// <param name="JobID">需要获取的图片名字</param>
        /// <returns>返回判断的路径</returns>
        public string N_TestHave_FangAn_Image(string JobID)
        {
            // JobID here is a MapPic file name used as given, with no extension added; a missing
            // file gives the ZanWuHx.png placeholder.
            string path = exePath + "\\NotLoadImage\\ZanWuHx.png";
            string imgfile = N_Save_ImageFile + JobID;
            if (File.Exists(imgfile))
            {
                path = imgfile;
            }

            return path;
        }

        /// <summary>
        /// N_DownLoad_Image 异步下载图片专用（避免阻塞当前页面和无效的下载）
        /// </summary>
        /// <param name="urlPath">需要下载的图片网络路径</param>
        /// <param name="JobId">需要下载的图片的文件名</param>
        public void N_DownLoad_FangAn_Image(string urlPath, string JobId)
        {
            #region 多线程
            // Runs DownLoadFileAsync on a pool thread through the delegate's BeginInvoke; the
            // AsyncCallback then calls DownLoad_FangAn_CalBack on that pool thread once the
            // download has ended.
            System.Action<string, string> DoTask = new System.Action<string, string>(DownLoadFileAsync);
            DoTask.BeginInvoke(urlPath, JobId, new AsyncCallback(
                (IAsyncResult x) =>
                {
                    DownLoad_FangAn_CalBack(JobId);
                }), null);
            #endregion
        }
        public void DownLoad_FangAn_CalBack(string JobId)
        {
            // Dispatcher.Invoke makes the pool thread wait until the UI thread is idle enough to
            // run a SystemIdle item, so the tile updates only after other UI work. A missing saved
            // file marks the tile with server_Err.png and N_HaveErr -1, after which
            // N_SetShowFangAnImage no longer refreshes it.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (N_All_FangAnImages.Keys.Contains(JobId))
                {
                    string mapPic = N_Save_ImageFile + JobId + ".jpg";
                    if (!File.Exists(mapPic))
                    {
                        mapPic = exePath + "\\NotLoadImage\\server_Err.png";
                        N_All_FangAnImages[JobId].N_HaveErr = -1;
                    }

                    N_All_FangAnImages[JobId].N_OptModel.MapPic = mapPic;
                    N_All_FangAnImages[JobId].ReSet_OptJobModel();
                }
            }), System.Windows.Threading.DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// 主界面方案队列显示替换图片
        /// </summary>
        /// <param name="showData"></param>
        public void Bind_Show_FangAn_Image(List<Programme> showData)
        {
            Fangan.Children.Clear();
            foreach (Programme fanganData in showData)
            {
                Fangan.Children.Add(fanganData);
            }
        }

        /// <summary>
        /// Add 新代码添加方法
        /// </summary>
        /// <param name="showData"></param>
        public void Add_Show_FangAn_Image(List<Programme> showData)
        {
            foreach (Programme fangAn in showData)
            {
                Fangan.Children.Add(fangAn);
            }
        }
        #endregion






        #region 自动加载和关闭时做的操作
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }
        #endregion
    }
}

/*
 * Edits one picture in a window sized to the screen's work area, around two OpenCV matrices:
 * Opt_MatData holds the committed image and Show_MatData holds the preview that ImageJob displays.
 * Colour adjustment, filters, inversion, smoothing, tint blending and the colour helpers each
 * rebuild the preview from Opt_MatData and set Show_Changed. EnterUpImg and EnterFilter commit the
 * preview, while HiddenAllOpt, which runs whenever a tool button is pressed, asks through
 * Save_ShowMat whether to keep it. Cropping, watermarking and text share one draggable frame,
 * Cut_Border, with four corner handles: SetCutBorder sizes and places it, the mouse handlers move
 * or resize it, and the Enter handlers map its on-screen box to pixel coordinates of Opt_MatData,
 * taking the picture to be centred in grid_box. Text is drawn into a PNG file on disk, which is
 * read back both as the frame's background and as the overlay.
 */
using Newtonsoft.Json;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using WelsaZa.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using DragEventArgs = System.Windows.DragEventArgs;
using MessageBox = System.Windows.Forms.MessageBox;
using Point = System.Windows.Point;

namespace WelsaZa.MainMenuInfo.PicRender
{
    /// <summary>
    /// picture.xaml 的交互逻辑
    /// </summary>
    public partial class picture : System.Windows.Window
    {
        /// <summary>
        /// Contrast last applied through Set_TiaoSe; Liang_KeyUp keeps it within -100 to 100 before
        /// it gets here.
        /// </summary>
        private int contrastValue = 0; //对比度
        private int brightValue = 0;//亮度
        /// <summary>
        /// Bound for the brightness, contrast and saturation values typed into Liang_KeyUp's boxes:
        /// each must lie between -100 and 100 inclusive.
        /// </summary>
        private const int max_increment = 100; //设置最大增值
        /// <summary>
        /// Last pointer position during a frame drag, in ImageJob coordinates; CutBorde_MouseMove
        /// measures each step from it and then moves it to the current point.
        /// </summary>
        private Point firstPT; //拖动起始点
        /// <summary>
        /// Path of the file last loaded from disk. ChongZhi reloads from it, which discards crops
        /// and watermarks as well as colour changes.
        /// </summary>
        string Y_ImagePath = ""; //图片目录
        bool IsCutImage = false; //是否为截图操作
        /// <summary>
        /// Committed image. Every preview operation starts from this Mat, so a second slider change
        /// or filter replaces the first instead of stacking on it.
        /// </summary>
        Mat Opt_MatData = new Mat();//数据集
        /// <summary>
        /// Preview shown in ImageJob. It reaches Opt_MatData only through
        /// Y_LoadImage(Show_MatData).
        /// </summary>
        Mat Show_MatData = new Mat();//中间数据集
        /// <summary>
        /// True while Show_MatData holds a preview that has been neither kept nor dropped;
        /// Save_ShowMat asks the user only when it is set.
        /// </summary>
        bool Show_Changed = false; //显示是否改变
        /// <summary>
        /// Watermark picture under the Logo folder of the application base directory.
        /// SetCutBorder(2) refuses to open the watermark tool when this file is missing.
        /// </summary>
        public string N_LogoImagePath = AppDomain.CurrentDomain.BaseDirectory + "\\Logo\\logo.png";//添加水印图片
        /// <summary>
        /// Scratch PNG that CreateWenZiImage overwrites with the rendered text and that reset_wenzi
        /// and AddImage read back.
        /// </summary>
        public string N_WenZiImagePath = AppDomain.CurrentDomain.BaseDirectory + "\\Logo\\WenZi.png";//添加文字图片

        /// <summary>
        /// Size of the watermark picture or of the rendered text image, written by SetCutBorder and
        /// reset_wenzi_size.
        /// </summary>
        public double Logo_Width = 0;//水印图片宽度
        public double Logo_Height = 0;


        /// <summary>
        /// Drag mode chosen on mouse down from where the frame was hit. 0 means no drag is in
        /// progress; mouse up sets it back to 0.
        /// </summary>
        public int MoveLoction = 0; //截图框的位置 等于1 移动位置 ； 2：左上角  ； 4 ：左下角  ； 8：右上角 ； 6：右下角

        /// <summary>
        /// Brush colour, alpha included, used by CreateWenZiImage. Its alpha is what makes rendered
        /// text see-through.
        /// </summary>
        public Color wenzi_color = Color.Black;//文字颜色

        /// <summary>
        /// Text alpha from 0 to 255, derived from the percentage typed in wenzi_toumindu.
        /// </summary>
        public int WenZi_A = 255;//文字透明度
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ImagePath"></param>
        public picture(string id, string ImagePath)
        {
            InitializeComponent();

            // A picture is loaded only when id is non-empty. Otherwise both Mats stay empty and
            // the window opens with nothing shown. The id value is not used beyond this test.
            if (id != null && id != "")
            {
                if (File.Exists(ImagePath))
                {
                    Y_LoadImage(ImagePath);
                }
                else
                {
                    // On a missing file the window still opens, with both Mats left empty.
                    MessageBox.Show("检查" + ImagePath + "路径是否有此图片");
                }
            }
        }


        /// <summary>
        /// 重新设置操作区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // ActualHeight is known only after layout, so the scroll area is sized here, 80 units
            // shorter than the panel that holds it.
            lvjing_scroll.Height = stackpanel.ActualHeight - 80;
        }

        /// <summary>
        /// 窗体导入方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //全屏显示
            Left = 0.0;//窗体离屏幕左侧的距离
            // The window is placed at the top-left corner and sized to SystemParameters.WorkArea,
            // which is the screen minus taskbars, not the whole screen.
            Top = 0.0;//窗体离屏幕顶部的距离
            System.Windows.Rect r = SystemParameters.WorkArea;//获取工作区大小
            Width = r.Width;
            Height = r.Height;
        }

        /// <summary>
        /// 关闭窗体操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        ///  操作亮度。。。 开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Liang_DragStarted(object sender, DragStartedEventArgs e)
        {

        }

        //拖动操作区域, 结束操作
        private void Liang_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Runs once when a slider thumb is released, so the per-pixel pass runs once per drag
            // rather than on every movement. All three sliders are read, so moving any one of them
            // recomputes everything.
            int DuiBiDu = Convert.ToInt32(DuiBi.Value);
            int LiangDu = Convert.ToInt32(Liang.Value);
            float BaoHeDu = Convert.ToSingle(Baohe.Value);
            // Maps saturation -100..100 to a factor from 0 to 2. For example 50 gives 1.5, 0 gives
            // 1 (no change), and -100 gives 0, which pulls every channel to the pixel's midpoint
            // and so turns the colour grey.
            float sat = (BaoHeDu + 100.0f) / 100.0f;
            // Brightness goes into ImagePro's lightness parameter and contrast into its contrast
            // parameter.
            ImagePro(LiangDu, DuiBiDu, sat);
            DuiBiVul.Text = DuiBiDu.ToString();
            LiangVul.Text = LiangDu.ToString();
            BaoheVul.Text = BaoHeDu.ToString();
        }

        private void Liang_DragDelta(object sender, DragDeltaEventArgs e)
        {
            
        }

        /// <summary>
        /// 设置调色数据
        /// </summary>
        /// <param name="lightness"></param>
        /// <param name="contrast"></param>
        private void ImagePro(float lightness, float contrast, double sat)
        {
            // Marks the preview as pending, so the next tool switch or save asks whether to keep
            // it.
            Show_Changed = true;
            // Always computed from Opt_MatData, never from the current preview, so adjustments do
            // not accumulate.
            Mat m = SetImageData(Opt_MatData, contrast, lightness, sat);
            // Writes into the existing Show_MatData rather than replacing the reference.
            m.CopyTo(Show_MatData);
            Y_ReSetShowImage();
        }


        /// <summary>
        /// 将显示的数据集保存到显示集合中
        /// </summary>
        public void Save_ShowMat()
        {
            // Show_Changed marks a preview in Show_MatData that has not yet been written to
            // Opt_MatData. Yes keeps the preview; No reloads Opt_MatData over it.
            if (Show_Changed)
            {
                // Reached from HiddenAllOpt and LingCun, so opening any tool or saving settles a
                // pending preview first.
                var result = MessageBox.Show("是否保留当前修改？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    //保留数据
                    Y_LoadImage(Show_MatData);
                }
                else
                {
                    // Dropping reloads the committed image into the preview, which undoes what is
                    // on screen.
                    Y_LoadImage(Opt_MatData);
                }
                // Cleared on both answers so the same preview is not asked about twice.
                Show_Changed = false;
            }
        }


        //另存为
        private void LingCun(object sender, RoutedEventArgs e)
        {

            // Any pending preview is settled first, because only Opt_MatData is written below.
            Save_ShowMat();
            System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
            // Both filter entries accept only .jpg files.
            fileDialog.Filter = "文本文件(*.jpg)|*.jpg|所有文件(*.jpg)|*.jpg";
            // The default name is the current time down to millionths of a second, so two saves
            // seldom propose the same name.
            fileDialog.FileName = DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".jpg";
            var result = fileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // OpenCV chooses the encoder from the file extension, so the extension of the
                // chosen name decides the format.
                Opt_MatData.SaveImage(fileDialog.FileName);
                System.Windows.MessageBox.Show("保存成功");
            }
        }


        //重置
        private void ChongZhi(object sender, RoutedEventArgs e)
        {
            // Sliders and number boxes return to 0 to match the picture reloaded below.
            DuiBi.Value = 0;
            Liang.Value = 0;
            Baohe.Value = 0;
            LiangVul.Text = "0";
            DuiBiVul.Text = "0";
            BaoheVul.Text = "0";
            // Reloads from disk, which also undoes crops, watermarks and text, not just colour.
            Y_LoadImage(Y_ImagePath); //回复当前操作中的状态
            // Cleared after the reload so that the next tool switch does not ask about a preview
            // that no longer exists.
            Show_Changed = false;
        }

        //窗体左键拖动
        private void mouseleft(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which is why this handler is tied to a
            // left-button press.
            DragMove();
        }


        //设施色彩
        private void Secai_Click(object sender, RoutedEventArgs e)
        {
            // Each tool button first calls HiddenAllOpt, which settles any pending preview and
            // hides every other tool's panel and the frame.
            HiddenAllOpt();
            CanShu.Visibility = Visibility.Visible;
        }

        //截图
        private void JieTu_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllOpt();
            cut_image.Visibility = Visibility.Visible;
            // Opens a 400 by 300 crop frame centred in grid_box.
            SetCutBorder(1);
        }

        //滤镜
        private void LvJing_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllOpt();
            AddFilter_Image.Visibility = Visibility.Visible;
        }

        //水印
        private void ShuiYin_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllOpt();
            // The watermark panel is shown only when SetCutBorder finds the logo file. Otherwise
            // SetCutBorder has already shown a message and hidden everything.
            if (SetCutBorder(2))
            {
                ShuiYing.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 隐藏所有操作
        /// </summary>
        public void HiddenAllOpt()
        {
            // Runs Save_ShowMat before hiding anything, so every tool switch can prompt about the
            // preview.
            Save_ShowMat(); //设置前面数据
            ShuiYing.Visibility = Visibility.Collapsed;
            cut_image.Visibility = Visibility.Collapsed;
            CanShu.Visibility = Visibility.Collapsed;
            Cut_Border.Visibility = Visibility.Collapsed;
            WenZi.Visibility = Visibility.Collapsed;
            Border_ZuoShang.Visibility = Visibility.Collapsed;
            Border_ZuoXia.Visibility = Visibility.Collapsed;
            Border_YouShang.Visibility = Visibility.Collapsed;
            Border_YouXia.Visibility = Visibility.Collapsed;
            AddFilter_Image.Visibility = Visibility.Collapsed;
        }



        #region 加载图片信息
        /// <summary>
        /// 加载图片数据
        /// </summary>
        /// <param name="ImagePath"></param>
        public void Y_LoadImage(string ImagePath)
        {
            // The path is recorded so that ChongZhi can return to this file later.
            Y_ImagePath = ImagePath;
            // ImreadModes.Color yields an 8-bit three-channel BGR image and drops any alpha
            // channel.
            Opt_MatData = new Mat(ImagePath, ImreadModes.Color);
            // The preview starts out identical to the committed image.
            Opt_MatData.CopyTo(Show_MatData);
            Y_ReSetShowImage();
        }

        /// <summary>
        /// 加载图片集
        /// </summary>
        /// <param name="optmat"></param>
        public void Y_LoadImage(Mat optmat)
        {
            // CopyTo copies the pixels into Opt_MatData. Passing Show_MatData therefore commits
            // the preview, and later changes to Show_MatData leave the committed image alone.
            optmat.CopyTo(Opt_MatData);
            // The preview is then reset to the committed image, so the two match after every load.
            Opt_MatData.CopyTo(Show_MatData);
            Y_ReSetShowImage();
        }
        /// <summary>
        /// 重置显示数据
        /// </summary>
        public void Y_ReSetShowImage()
        {
            // ImageJob always shows Show_MatData. The whole preview is converted again on each
            // call.
            ImageJob.Source = Show_MatData.ToBitmapSource();
            // Forces a collection, so that Mats and bitmaps no longer referenced, whose pixel
            // memory lies outside the managed heap, become eligible for release without waiting.
            GC.Collect();
        }

        #endregion

        #region //截图区域操作




        /// <summary>
        /// 鼠标左键，初始化坐标点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CutBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The starting point is taken in ImageJob coordinates, the same space
            // CutBorde_MouseMove uses, so the two points can be subtracted directly.
            firstPT = Mouse.GetPosition(ImageJob);
            //看看点击的位置
            Point mouseposition = Mouse.GetPosition(Cut_Border);
            // The hit point relative to the frame itself decides which corner, if any, was
            // grabbed.
            double x = mouseposition.X;
            double y = mouseposition.Y;
            double width = Cut_Border.Width;
            double height = Cut_Border.Height;
            // Each corner zone is a 10 by 10 square inside the frame. On a 400 by 300 frame, a
            // click at (395, 295) gives width - x = 5 and height - y = 5, so mode 6, bottom-right.
            // The frame never shrinks to 20 or less, so the zones cannot overlap.
            int cornerSize = 10;
            if (x <= cornerSize && y <= cornerSize)
            {
                MoveLoction = 2;
            }
            else if (width - x <= cornerSize && height - y <= cornerSize)
            {
                MoveLoction = 6;
            }
            else if (x <= cornerSize && height - y <= cornerSize)
            {
                MoveLoction = 4;
            }
            else if (width - x <= cornerSize && y <= cornerSize)
            {
                MoveLoction = 8;
            }
            else
            {
                // A click anywhere else inside the frame drags the whole frame.
                MoveLoction = 1;
            }
        }

        /// <summary>
        /// 鼠标移动方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CutBorde_MouseMove(object sender, MouseEventArgs e)
        {
            //获取当前位置
            Point mouseposition = Mouse.GetPosition(ImageJob);
            // Nothing happens unless mouse down chose a mode and the pointer has actually moved.
            if (MoveLoction != 0 && ((mouseposition.X != firstPT.X) || (mouseposition.Y != firstPT.Y)))
            {
                // Offset since the last accepted point. A move from (100, 50) to (110, 55) gives
                // deltaX 10 and deltaY 5.
                double deltaX = mouseposition.X - firstPT.X; //误差
                double deltaY = mouseposition.Y - firstPT.Y;

                double position_x = Cut_Border.Margin.Left;
                double position_y = Cut_Border.Margin.Top;

                double width = Cut_Border.Width;
                double height = Cut_Border.Height;

                // Mode 1 shifts the frame's top-left by the offset and keeps its size.
                if (MoveLoction == 1)
                {
                    position_x = Cut_Border.Margin.Left + deltaX;
                    position_y = Cut_Border.Margin.Top + deltaY;
                }
                else if (MoveLoction == 2)
                {
                    // Top-left corner: that corner follows the pointer while the bottom-right
                    // corner stays put. An offset of (10, 5) on a 400 by 300 frame gives 390 by
                    // 295, with the margin moved by (10, 5).
                    width -= deltaX;
                    height -= deltaY;
                    position_x = Cut_Border.Margin.Left + deltaX;
                    position_y = Cut_Border.Margin.Top + deltaY;
                }
                else if (MoveLoction == 6)
                {
                    // Bottom-right corner: only the size changes, because the top-left corner is
                    // fixed.
                    width += deltaX;
                    height += deltaY;
                }
                else if (MoveLoction == 4)
                {
                    // Bottom-left corner: the left edge follows the pointer horizontally and the
                    // bottom edge follows it vertically.
                    width -= deltaX;
                    height += deltaY;
                    position_x = Cut_Border.Margin.Left + deltaX;
                }
                else if (MoveLoction == 8)
                {
                    // Top-right corner: the right edge follows the pointer horizontally and the
                    // top edge follows it vertically.
                    width += deltaX;
                    height -= deltaY;
                    position_y = Cut_Border.Margin.Top + deltaY;
                }
                // A step that would make either side 20 or less is dropped entirely. firstPT is
                // not updated in that case, so the next move is measured from the older point.
                if (width <= 20 || height <= 20)
                {
                    return;
                }
                Cut_Border.Width = width;
                Cut_Border.Height = height;
                // Only the left and top margins are used; the frame is positioned from the
                // top-left of its container.
                Cut_Border.Margin = new Thickness(position_x, position_y, 0, 0);
                // The corner handles are moved to follow the new frame.
                SetSidePoints(position_x, position_y, width, height); //设置边角图片
                // The next offset is measured from here, so each event applies only the movement
                // since the last accepted one.
                firstPT = mouseposition;
            }
        }

        //设置鼠标拖动区域，设置边角支点
        private void CutBorde_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends any drag; later moves are ignored until the next mouse down.
            MoveLoction = 0;
        }


        //确定截取图片信息
        private void EnterCutImage(object sender, RoutedEventArgs e)
        {

            // ActualWidth and ActualHeight are the picture's displayed size in layout units, not
            // its pixel size.
            double imageWidth = ImageJob.ActualWidth; //图片真实的宽度
            double imageHeight = ImageJob.ActualHeight;  //图片真实的高度

            double imageBox_Width = grid_box.ActualWidth;
            double imageBox_Height = grid_box.ActualHeight;

            // The picture is taken to be centred in grid_box, with the leftover space split evenly
            // on both sides. A 1000 by 800 box showing an 800 by 600 picture gives blank_x 100 and
            // blank_y 100.
            double blank_x = (imageBox_Width - imageWidth) / 2;
            double blank_y = (imageBox_Height - imageHeight) / 2;

            // Pixels per layout unit. A 1600 by 1200 Mat shown at 800 by 600 gives 2 on both axes.
            double rel_x = Opt_MatData.Width / imageWidth; //相对位置的x
            double rel_y = Opt_MatData.Height / imageHeight; //相对位置y


            // With the numbers above, a frame at margin (300, 200) sized 400 by 300 maps to start
            // (400, 200) and size 800 by 600 in pixels. Convert.ToInt32 rounds to the nearest
            // integer.
            int pos_x = Convert.ToInt32((Cut_Border.Margin.Left - blank_x) * rel_x);
            int pos_y = Convert.ToInt32((Cut_Border.Margin.Top - blank_y) * rel_y);
            int width = Convert.ToInt32(Cut_Border.Width * rel_x);
            int height = Convert.ToInt32(Cut_Border.Height * rel_y);

            // width_1 and height_1 hold the exclusive end column and end row, not a width or
            // height, limited to the picture's edge. In the example they are 1200 and 800.
            int width_1 = (width + pos_x) <= Opt_MatData.Width ? (width + pos_x) : Opt_MatData.Width;
            int height_1 = (height + pos_y) <= Opt_MatData.Height ? (height + pos_y) : Opt_MatData.Height;
            // The starts are limited to 0 only after the ends are computed, so a frame hanging off
            // the left or top keeps its right and bottom edges.
            pos_x = pos_x < 0 ? 0 : pos_x;
            pos_y = pos_y < 0 ? 0 : pos_y;
            // A frame lying wholly outside the picture leaves nothing to crop; the picture stays
            // as it is and the frame can be moved back.
            if (pos_x >= width_1 || pos_y >= height_1)
            {
                return;
            }
            // The Mat indexer takes rows pos_y up to height_1 and columns pos_x up to width_1, so
            // the crop is committed to Opt_MatData at once, without a preview step.
            Opt_MatData = Opt_MatData[pos_y, height_1, pos_x, width_1];
            // The preview is brought in line with the new committed image.
            Opt_MatData.CopyTo(Show_MatData); //写入Show_MatData中
            Y_ReSetShowImage();
            // Hides the frame and handles. Cropping itself does not set Show_Changed, so no
            // question follows unless a preview was already pending.
            HiddenAllOpt();
        }



        /// <summary>
        ///  确认调色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnterUpImg(object sender, RoutedEventArgs e)
        {
            // Cleared before HiddenAllOpt so that its Save_ShowMat call does not ask about a
            // preview that is being kept anyway.
            Show_Changed = false;
            // Commits the preview by copying Show_MatData into Opt_MatData.
            Y_LoadImage(Show_MatData); //根据显示区域重写写加载图片
            HiddenAllOpt();
        }


        /// <summary>
        /// 设置支点的位置
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void SetSidePoints(double x, double y, double width, double height)
        {
            // Each handle's top-left is placed 5 units above and left of its corner of the frame.
            int halfHandle = 5;
            Border_ZuoShang.Margin = new Thickness(x - halfHandle, y - halfHandle, 0, 0);
            Border_ZuoXia.Margin = new Thickness(x - halfHandle, y + height - halfHandle, 0, 0);
            Border_YouShang.Margin = new Thickness(x + width - halfHandle, y - halfHandle, 0, 0);
            Border_YouXia.Margin = new Thickness(x - halfHandle + width, y + height - halfHandle, 0, 0);
        }

        public void FinishCut()
        {
            MoveLoction = 0;
        }

        private void Finish_MouseUp(object sender, MouseButtonEventArgs e)
        {
            FinishCut();
        }
        #endregion

        #region  设置明亮度

        /// <summary>
        /// 设置明亮度
        /// </summary>
        /// <param name="optMat"></param>
        /// <param name="threshold"></param>
        /// <param name="lightness"></param>
        public Mat SetImageData(Mat optMat, float threshold, float lightness, double sat)
        {
            // Temporary grey image, used only to get the mean intensity.
            Mat new_Mat = new Mat();
            Cv2.CvtColor(optMat, new_Mat, ColorConversionCodes.BGRA2GRAY); //灰色图处理
            // Val0 of the mean is the average grey level. It becomes the pivot that contrast
            // stretches values away from.
            Scalar scalar = new_Mat.Mean();
            // Only the mean is needed, so the grey Mat is released straight away.
            new_Mat.Dispose();
            // The pixels are processed as bitmap bytes. optMat itself is not changed; the result
            // is a new Mat.
            Bitmap img = optMat.ToBitmap();
            // The lock covers the whole bitmap.
            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
            //将Bitmap锁定到系统内存中,获得BitmapData
            // 32bpp rows carry no padding, so DisPostRGBValues can walk the bytes pixel by pixel.
            BitmapData bmpData = img.LockBits(rect, ImageLockMode.ReadWrite,
                PixelFormat.Format32bppArgb);

            //位图中第一个像素数据的地址。它也可以看成是位图中的第一个扫描行  
            IntPtr ptr = bmpData.Scan0;

            //定义数组长度
            int bytes = bmpData.Stride * bmpData.Height;

            //声明数组变量

            byte[] destRGBValues = new byte[bytes];
            //复制GRB信息到byte 数组  
            Marshal.Copy(ptr, destRGBValues, 0, bytes);

            // Contrast pivots on the picture's own average grey rather than a fixed middle value,
            // so raising contrast spreads values around the average brightness.
            destRGBValues = DisPostRGBValues(destRGBValues, scalar.Val0, threshold, lightness, sat);//计算像素

            //将RGB信息复源回图片
            Marshal.Copy(destRGBValues, 0, ptr, bytes);

            // The bitmap must be unlocked before it is converted back to a Mat.
            img.UnlockBits(bmpData);
            // The returned Mat is newly built from the bitmap, and the bitmap is disposed once the
            // conversion is done.
            Mat ret = BitmapConverter.ToMat(img);
            img.Dispose();
            return ret;
        }
        /// <summary>
        /// 设置明亮度（废弃）
        /// </summary>
        /// <param name="optMat"></param>
        /// <param name="threshold"></param>
        /// <param name="lightness"></param>
        /// <returns></returns>
        public Mat New_SetImageData(Mat optMat, float threshold, float lightness, double sat)
        {
            Mat hsvMat = OpenCV_ImageHelper.HSV(optMat, threshold, lightness);
            return hsvMat;
        }


        /// <summary>
        /// 依次设置set亮度等参数： 与其它落异曲同工 
        /// </summary>
        /// <param name="srcRGBValues"></param>
        /// <param name="gray"></param>
        /// <param name="threshold"></param>
        /// <param name="lightness"></param>
        /// <returns></returns>
        public byte[] DisPostRGBValues(byte[] srcRGBValues, double gray, float threshold, float lightness, double sat)
        {

            // Contrast factor: threshold -100..100 gives a factor from 0 to 2. 50 gives 1.5, and
            // -100 gives 0, which sets every channel to the mean grey.
            double c = ((100 + threshold) / 100);
            // Steps through the buffer four bytes at a time; the condition i + 3 < Length keeps
            // all four bytes of a pixel inside the array.
            for (int i = 0; i + 3 < srcRGBValues.Length; i += 4)
            {
                // 32bpp ARGB bytes lie in memory as B, G, R, A; the alpha byte is left alone.
                short B = srcRGBValues[i];
                short G = srcRGBValues[i + 1];
                short R = srcRGBValues[i + 2];
                //设置明亮度
                R = Convert.ToInt16((R - gray) * c + gray);
                // Each channel is pushed away from the mean grey, and Convert.ToInt16 rounds to
                // the nearest value. With gray 100 and factor 1.5, R = 200 becomes 250 and B = 60
                // becomes 40. Results can leave 0..255 here and are limited only after saturation.
                G = Convert.ToInt16((G - gray) * c + gray);
                B = Convert.ToInt16((B - gray) * c + gray);
                //设置饱和度
                double max = Math.Max(R, Math.Max(G, B));
                double min = Math.Min(R, Math.Min(G, B));
                // The midpoint of the largest and smallest channel is the pivot for saturation.
                double average = (max + min) / 2;
                // Saturation scales each channel's distance from the midpoint, then brightness is
                // added to all three channels alike. With R 250, G 150, B 100, the midpoint is
                // 175; sat 1.5 and lightness 0 give R2 287.5, G2 137.5 and B2 62.5.
                double R2 = (R - average) * sat + average + lightness;
                double G2 = (G - average) * sat + average + lightness;
                double B2 = (B - average) * sat + average + lightness;
                //设置最值  三种颜色的调色
                R2 = R2 > 255 ? 255 : R2;
                // Each channel is limited to 0..255 before the byte cast, which drops the
                // fraction. In the example this gives 255, 137 and 62.
                R2 = R2 < 0 ? 0 : R2;
                G2 = G2 > 255 ? 255 : G2;
                G2 = G2 < 0 ? 0 : G2;
                B2 = B2 > 255 ? 255 : B2;
                B2 = B2 < 0 ? 0 : B2;
                //赋值给当前的R和G\B区域
                srcRGBValues[i] = (byte)B2;
                srcRGBValues[i + 1] = (byte)G2;
                srcRGBValues[i + 2] = (byte)R2;
            }
            // The same array is returned, modified in place.
            return srcRGBValues;
        }


        /// <summary>
        ///  添加滤镜
        /// </summary>
        /// <param name="optMat"></param>
        /// <param name="filter_Type"></param>
        public void Add_Filter(Mat optMat, Filter_Type filter_Type)
        {
            // Works on a bitmap made from optMat, so optMat itself is left as it is.
            Bitmap img = optMat.ToBitmap();
            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
            //将Bitmap锁定到系统内存中,获得BitmapData
            BitmapData bmpData = img.LockBits(rect, ImageLockMode.ReadWrite,
                PixelFormat.Format32bppArgb);

            //位图中第一个像素数据的地址。它也可以看成是位图中的第一个扫描行  
            IntPtr ptr = bmpData.Scan0;

            //定义数组长度
            int bytes = bmpData.Stride * bmpData.Height;

            //声明数组变量

            byte[] destRGBValues = new byte[bytes];
            //复制GRB信息到byte 数组  
            Marshal.Copy(ptr, destRGBValues, 0, bytes);

            // Filter_Calculate.DisPost_RGB returns the filter for the chosen type. When it returns
            // null, the bytes go back unchanged and an unchanged copy still becomes the preview.
            ICalRGB currentFil = Filter_Calculate.DisPost_RGB(filter_Type); //计算像素
            if (currentFil != null)
            {
                for (int i = 0; i + 3 < destRGBValues.Length; i += 4)
                {
                    // 32bpp ARGB bytes lie in memory as B, G, R, A.
                    int B = destRGBValues[i];
                    // Channels are held as int so that the filter can produce values outside
                    // 0..255 before limiting.
                    int G = destRGBValues[i + 1];
                    int R = destRGBValues[i + 2];
                    int A = destRGBValues[i + 3];
                    // The filter rewrites all four channels through ref parameters.
                    currentFil.Cal_RGBA(ref R, ref G, ref B, ref A);
                    // Each channel is limited to 0..255 before the byte cast, so out-of-range
                    // filter results saturate instead of wrapping around.
                    R = R > 255 ? 255 : R;
                    R = R < 0 ? 0 : R;
                    G = G > 255 ? 255 : G;
                    G = G < 0 ? 0 : G;
                    B = B > 255 ? 255 : B;
                    B = B < 0 ? 0 : B;
                    A = A > 255 ? 255 : A;
                    A = A < 0 ? 0 : A;
                    destRGBValues[i] = (byte)B;
                    destRGBValues[i + 1] = (byte)G;
                    destRGBValues[i + 2] = (byte)R;
                    // Alpha is written back too, unlike in DisPostRGBValues.
                    destRGBValues[i + 3] = (byte)A;
                }
            }
            //将RGB信息复源回图片
            Marshal.Copy(destRGBValues, 0, ptr, bytes);

            img.UnlockBits(bmpData);

            // Show_MatData is replaced by a new Mat, while Opt_MatData is left untouched until the
            // preview is committed.
            Show_MatData = img.ToMat(); //显示图片处理中
            img.Dispose();
            Y_ReSetShowImage(); //直接将数据复制进来
            // The result is still only a preview; EnterFilter or the Save_ShowMat prompt decides
            // whether it is kept.
            Show_Changed = true;
        }


        /// <summary>
        /// 添加滤镜
        /// </summary>
        /// <param name="optMat"></param>
        /// <param name="filter_Type"></param>
        public void Add_Filter_FuZa(Mat optMat, Filter_Type filter_Type)
        {
            // Follows the same steps as Add_Filter; the result is converted with
            // BitmapConverter.ToMat.
            Bitmap img = optMat.ToBitmap();
            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
            //将Bitmap锁定到系统内存中,获得BitmapData
            BitmapData bmpData = img.LockBits(rect, ImageLockMode.ReadWrite,
                PixelFormat.Format32bppArgb);
            //位图中第一个像素数据的地址。它也可以看成是位图中的第一个扫描行  
            IntPtr ptr = bmpData.Scan0;
            //定义数组长度
            int bytes = bmpData.Stride * bmpData.Height;
            //声明数组变量
            byte[] destRGBValues = new byte[bytes];
            //复制GRB信息到byte 数组  
            Marshal.Copy(ptr, destRGBValues, 0, bytes);
            ICalRGB currentFil = Filter_Calculate.DisPost_RGB(filter_Type); //计算像素
            if (currentFil != null)
            {
                for (int i = 0; i + 3 < destRGBValues.Length; i += 4)
                {
                    // 32bpp ARGB bytes lie in memory as B, G, R, A.
                    int B = destRGBValues[i];
                    int G = destRGBValues[i + 1];
                    int R = destRGBValues[i + 2];
                    int A = destRGBValues[i + 3];
                    currentFil.Cal_RGBA(ref R, ref G, ref B, ref A);
                    R = R > 255 ? 255 : R;
                    R = R < 0 ? 0 : R;
                    G = G > 255 ? 255 : G;
                    G = G < 0 ? 0 : G;
                    B = B > 255 ? 255 : B;
                    B = B < 0 ? 0 : B;
                    A = A > 255 ? 255 : A;
                    A = A < 0 ? 0 : A;
                    destRGBValues[i] = (byte)B;
                    destRGBValues[i + 1] = (byte)G;
                    destRGBValues[i + 2] = (byte)R;
                    destRGBValues[i + 3] = (byte)A;
                }
            }
            //将RGB信息复源回图片
            Marshal.Copy(destRGBValues, 0, ptr, bytes);

            img.UnlockBits(bmpData);


            // The converted Mat becomes the preview; Opt_MatData is not touched.
            Mat m1 =BitmapConverter.ToMat(img);
            img.Dispose();
            Show_MatData = m1; //显示图片处理中
            Y_ReSetShowImage(); //直接将数据复制进来
            Show_Changed = true;
        }

        /// <summary>
        ///  确认滤镜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnterFilter(object sender, RoutedEventArgs e)
        {
            // Same order as EnterUpImg: the flag is cleared first, so committing does not also ask
            // whether to keep the preview.
            Show_Changed = false;
            Y_LoadImage(Show_MatData); //根据显示区域重写写加载图片
            HiddenAllOpt();
        }

        /// <summary>
        /// 设置滤镜类型
        /// </summary>
        public void SetLvJingSelectStyleIsNull()
        {
            UIElementCollection collns = LV_wrapPanel.Children;


        }

        /// <summary>
        /// 增加滤镜种类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HuaiJiu_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Filters always start from the committed image, so picking a second filter replaces
            // the first one instead of stacking on it.
            Add_Filter(Opt_MatData, Filter_Type.HuaiJiu);
            Show_Changed = true;
        }

        private void HuiDu_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Add_Filter(Opt_MatData, Filter_Type.HuiDu);
            Show_Changed = true;
        }

        private void HeiBai_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Add_Filter(Opt_MatData, Filter_Type.HeiBai);
            Show_Changed = true;
        }

        private void AnDiao_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Add_Filter(Opt_MatData, Filter_Type.AnDiao);
            Show_Changed = true;
        }
        private void FanZhuan_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A new Mat is used for the result so that the inversion does not write into the
            // committed image. BitwiseNot turns each byte v into 255 - v, so 200 becomes 55.
            Show_MatData = new Mat();
            Cv2.BitwiseNot(Opt_MatData, Show_MatData, null);
            Y_ReSetShowImage();
            Show_Changed = true;
        }
        private void MoPi_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Show_MatData = new Mat();
            // Bilateral filter with a 15-pixel neighbourhood diameter and colour and space sigmas
            // of 35. It smooths areas of similar colour while keeping strong edges.
            Cv2.BilateralFilter(Opt_MatData, Show_MatData, 15, 35, 35);
            Y_ReSetShowImage();
            Show_Changed = true;
        }
        #endregion

        private void Liang_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Acts only on Return. Brightness, contrast and saturation are checked in that
                // order, and the first bad field stops the process.
                bool isTrue = int.TryParse(LiangVul.Text, out int LiangKey);
                if (!isTrue)
                {
                    MessageBox.Show("输入亮度不合法");
                    LiangVul.SelectAll();
                }
                else
                {
                    // Values outside -100..100 are rejected, and the text is selected so the user
                    // can retype it.
                    if (LiangKey < -max_increment || LiangKey > max_increment)
                    {
                        MessageBox.Show("请输入亮度在-100到100之间");
                        LiangVul.SelectAll();
                        return;
                    }
                    // The brightness slider is updated before the other two fields are checked, so
                    // a bad contrast or saturation value leaves the sliders partly updated and the
                    // picture not recomputed.
                    Liang.Value = LiangKey;
                    bool isduibi = int.TryParse(DuiBiVul.Text, out int DuibiKey);
                    if (!isduibi)
                    {
                        MessageBox.Show("输入对比度不合法");
                        DuiBiVul.SelectAll();
                        return;
                    }
                    else
                    {
                        if (DuibiKey < -max_increment || DuibiKey > max_increment)
                        {
                            MessageBox.Show("请输入对比度在-100到100之间");
                            DuiBiVul.SelectAll();
                            return;
                        }
                        DuiBi.Value = DuibiKey;
                    }
                    bool isbaohe = int.TryParse(BaoheVul.Text, out int BaoheKey);
                    if (!isbaohe)
                    {
                        MessageBox.Show("输入饱和度不合法");
                        BaoheVul.SelectAll();
                        return;
                    }
                    else
                    {
                        if (BaoheKey < -max_increment || BaoheKey > max_increment)
                        {
                            MessageBox.Show("请输入饱和度在-100到100之间");
                            BaoheVul.SelectAll();
                            return;
                        }
                        Baohe.Value = BaoheKey;
                    }
                    // The picture is recomputed only after all three values have passed.
                    Set_TiaoSe(LiangKey, DuibiKey, BaoheKey);//设置调色
                }
            }
        }

        #region 截图区域
        /// <summary>
        /// 将截图的界面打开
        /// </summary>
        public bool SetCutBorder(int type) //1 截图操作  2 加载水印  3 加载文字
        {
            // Type 1 is the crop frame, 2 the watermark, 3 the text. For any other type the frame
            // keeps its size and is placed at 0, 0.
            double position_x, position_y;
            //1 截图
            if (type == 1)
            {
                // The crop frame starts at a fixed 400 by 300 with a clear background, so the
                // picture shows through it.
                Cut_Border.Width = 400;
                Cut_Border.Height = 300;//设置截图区域
                Cut_Border.Background = System.Windows.Media.Brushes.Transparent;
            }else if (type == 2) //加载水印
            {
                if (!File.Exists(N_LogoImagePath))
                {
                    MessageBox.Show("请检查"+N_LogoImagePath + "下是否有logo图片");
                    HiddenAllOpt();
                    return false;
                }
                // BitmapImage Width and Height are in device-independent units, the same units as
                // the frame.
                BitmapImage bi = new BitmapImage(new Uri(N_LogoImagePath));
                //自己选择喜欢的图片
                System.Windows.Media.ImageBrush imgbrush = new System.Windows.Media.ImageBrush { ImageSource = bi };//转换为画刷 
                //设置支持提
                Logo_Width = bi.Width;
                Logo_Height = bi.Height;
                // The longer side is scaled to 150. A 600 by 300 logo gives rates 4 and 2; the
                // larger rate, 4, makes the frame 150 by 75. A 75 by 30 logo gives 0.5, so the
                // frame grows to 150 by 60.
                double logo_rate_width = bi.Width / 150;//如果图片比较小   边框图片设置中横栏大小控制在150左右
                double logo_rate_height = bi.Height / 150; 
                double rate = 1;
                // When one rate is 0, neither test passes and rate stays 1, which avoids dividing
                // by zero. When the rates are equal, both tests pass and set the same value.
                if (logo_rate_width >= logo_rate_height && logo_rate_height > 0)
                {
                    rate = logo_rate_width;
                }
                if (logo_rate_height >= logo_rate_width && logo_rate_width > 0)
                {
                    rate = logo_rate_height;
                }


                Cut_Border.Width = bi.Width / rate;
                Cut_Border.Height = bi.Height / rate;
                // The logo is painted as the frame's background, so the user sees where it will
                // land.
                Cut_Border.Background = imgbrush;
            }else if (type == 3)//文字
            {
                // The text box is cleared, so the text image starts out blank, 50 wide, as
                // CreateWenZiImage produces for empty text.
                addWenZi.Text = "";
                CreateWenZiImage(addWenZi.Text);//默认创建一个空格
                Mat wenzimat = reset_wenzi();
                // The frame takes the text image's pixel size.
                Cut_Border.Width = wenzimat.Width;//设置文字图片的
                Cut_Border.Height = wenzimat.Height; //设置截图区域为文字宽度高度
                Logo_Width = wenzimat.Width;
                Logo_Height = wenzimat.Height;
            }

            position_x = 0;
            position_y = 0;
            //为了实现平缓的过渡   考虑到各种因素，
            double bor_box_width = grid_box.ActualWidth;
            // The box and frame sizes below decide where the frame is placed.
            double bor_box_height = grid_box.ActualHeight; 
            double bor_actalsize_width = Cut_Border.Width;
            double bor_actualsize_height =Cut_Border.Height;

            //正常
            if (type == 1)//截图
            {
                // Centred in the box. A 1000 by 800 box and a 400 by 300 frame give a margin of
                // (300, 250).
                position_x = bor_box_width / 2 - bor_actalsize_width / 2;
                position_y = bor_box_height / 2 - bor_actualsize_height / 2;
            }
            else if (type == 2)//添加水印
            {
                // The watermark starts at the picture's top-left corner, using the same centring
                // offsets as EnterCutImage.
                double imageWidth = ImageJob.ActualWidth; //图片真实的宽度
                double imageHeight = ImageJob.ActualHeight;  //图片真实的高度
                double blank_x = (bor_box_width - imageWidth) / 2;
                double blank_y = (bor_box_height - imageHeight) / 2;

                position_x = blank_x;
                position_y = blank_y;
            }
            else if (type == 3) //加载文字
            {
                position_x = bor_box_width / 2 - bor_actalsize_width / 2;
                position_y = bor_box_height / 2 - bor_actualsize_height / 2;
            }

            // The handles are placed from the same position and size as the frame.
            Cut_Border.Margin = new Thickness(position_x, position_y, 0, 0);
            SetSidePoints(position_x, position_y, bor_actalsize_width, bor_actualsize_height); //设置边角图片

            // The frame and all four handles become visible; HiddenAllOpt hides them again.
            Cut_Border.Visibility = Visibility.Visible;
            Border_ZuoShang.Visibility = Visibility.Visible;
            Border_ZuoXia.Visibility = Visibility.Visible;
            Border_YouShang.Visibility = Visibility.Visible;
            Border_YouXia.Visibility = Visibility.Visible;
            // Returns false only for type 2 when the logo file is missing.
            return true;
        }


        /// <summary>
        /// 创建一个文字png格式图片
        /// </summary>
        public void CreateWenZiImage(string txt, int fontsize = 40)
        {
            // The old image is removed before drawing; File.Delete does not throw when the file is
            // simply absent.
            File.Delete(N_WenZiImagePath); //默认当前图片删除再生产
            // The width is estimated from the byte count under Encoding.Default, so a character
            // that takes several bytes in that encoding widens the image more than one that takes
            // a single byte.
            int txtwidth = Encoding.Default.GetByteCount(txt); //默认宽度 按照字符串长度来处理
            // With the default size 40, each byte adds 45 pixels, so two single-byte characters
            // give 90. Empty text gives 0, which becomes 50.
            int contentWidth = (fontsize + 5) * txtwidth;
            if (contentWidth <= 0)
            {
                contentWidth = 50;
            }
            // The height is twice (fontsize + 5), which is 90 for size 40.
            using (Bitmap b = new Bitmap(contentWidth, (fontsize + 5) * 2))//用b 保存产生的图片宽度和高度
            using (Graphics g = Graphics.FromImage(b))//g把b复制一份
            using (Font font = new Font("微软雅黑", fontsize))
            using (SolidBrush brush = new SolidBrush(wenzi_color))
            {
                // Starts fully transparent, so only the glyphs cover the picture when the image is
                // overlaid.
                g.Clear(Color.Transparent);//b透明处理
                // Glyphs are drawn without anti-aliasing, so each pixel is either text colour or
                // left transparent.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
                // The brush's alpha comes from wenzi_color, so the chosen transparency is baked
                // into the glyph pixels.
                g.DrawString(txt, font, brush, 0, 0);//绘制文字
                // PNG keeps the transparent background for reset_wenzi and AddImage.
                b.Save(N_WenZiImagePath, ImageFormat.Png);//绘制出来的东西复原
            }//把复制的临时性的g再删除
        }
        #endregion

        #region  调色方法

        /// <summary>
        /// 设置调色
        /// </summary>
        /// <param name="liangdu"></param>
        /// <param name="duibidu"></param>
        /// <param name="baohedu"></param>
        public void Set_TiaoSe(int liangdu, int duibidu, int baohedu)
        {
            // The values are stored in the fields and then applied like a slider release.
            brightValue = liangdu;
            contrastValue = duibidu;
            // Same mapping as in Liang_DragCompleted: -100..100 becomes a factor from 0 to 2.
            double sat = (baohedu + 100.0) / 100.0;
            ImagePro(brightValue, contrastValue, sat);
        }
        #endregion

        private void HuangSe_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The helper gets the committed image and a colour name, and its result becomes the
            // preview.
            Mat mat = OpenCV_ImageHelper.Set_AddColorImage(Opt_MatData, "黄色");
            Show_MatData = mat;
            Y_ReSetShowImage();
            Show_Changed = true;
        }

        private void ZiSe_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Mat mat = OpenCV_ImageHelper.Set_AddColorImage(Opt_MatData, "紫色");
            Show_MatData = mat;
            Y_ReSetShowImage();
            Show_Changed = true;
        }

        private void LanSe_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Mat mat = OpenCV_ImageHelper.Set_AddColorImage(Opt_MatData, "蓝色");
            Show_MatData = mat;
            Y_ReSetShowImage();
            Show_Changed = true;
        }

        #region 增加水印

        /// <summary>
        /// 增加水印操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Enter_AddShuiYing(object sender, RoutedEventArgs e)
        {
            // Overlays the logo file at the frame's position and size.
            AddImage(N_LogoImagePath);
        }

        /// <summary>
        /// 添加文字操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Enter_AddWenZi(object sender, RoutedEventArgs e)
        {
            // Overlays the rendered text PNG at the frame's position and size.
            AddImage(N_WenZiImagePath);
        }


        /// <summary>
        /// 添加文字或则水印图片
        /// </summary>
        /// <param name="imagepath"></param>
        public void AddImage(string imagepath)
        {
            // Uses the same screen-to-pixel mapping as EnterCutImage: the picture is taken to be
            // centred in grid_box and scaled by Mat size over displayed size.
            double imageWidth = ImageJob.ActualWidth; //图片真实的宽度
            double imageHeight = ImageJob.ActualHeight;  //图片真实的高度
            double imageBox_Width = grid_box.ActualWidth;
            double imageBox_Height = grid_box.ActualHeight;
            double blank_x = (imageBox_Width - imageWidth) / 2;
            double blank_y = (imageBox_Height - imageHeight) / 2;
            double rel_x = Opt_MatData.Width / imageWidth; //相对位置的x
            double rel_y = Opt_MatData.Height / imageHeight; //相对位置y
            int pos_x = Convert.ToInt32((Cut_Border.Margin.Left - blank_x) * rel_x);
            int pos_y = Convert.ToInt32((Cut_Border.Margin.Top - blank_y) * rel_y);
            int width = Convert.ToInt32(Cut_Border.Width * rel_x);
            int height = Convert.ToInt32(Cut_Border.Height * rel_y);

            // Only the start point is limited to 0; the overlay keeps the frame's mapped size.
            pos_x = pos_x < 0 ? 0 : pos_x;
            pos_y = pos_y < 0 ? 0 : pos_y;
            //读取水印图片
            Mat water = new Mat(imagepath, ImreadModes.Unchanged);//读取图片的保真模式  --解决alpha通道异常的问题
            // The overlay is stretched to the frame's size in pixels, so it takes the frame's
            // aspect ratio.
            Cv2.Resize(water, water, new OpenCvSharp.Size(width, height));//自适应大小
            Bitmap optBit = Opt_MatData.ToBitmap();
            Bitmap waterBit = water.ToBitmap();
            // ImageHelper.AddWater combines the picture and overlay bitmaps at the mapped position
            // and size.
            Bitmap newMat = ImageHelper.AddWater(optBit, waterBit, pos_x, pos_y, width, height);
            Mat newWaterMat = newMat.ToMat();
            // The three temporary bitmaps are disposed once their result is held in newWaterMat.
            optBit.Dispose();
            waterBit.Dispose();
            newMat.Dispose();
            // The result is converted back to three-channel BGR directly into Opt_MatData, so the
            // overlay is committed at once, with no preview step.
            Cv2.CvtColor(newWaterMat, Opt_MatData, ColorConversionCodes.BGRA2BGR);
            // Refreshes the preview and display from the new committed image.
            Y_LoadImage(Opt_MatData); // 写入源数据中
            HiddenAllOpt();
        }

        private void Cancel_AddShuiYing(object sender, RoutedEventArgs e)
        {
            // The overlay was never applied to a Mat, so hiding the frame is all that cancelling
            // needs.
            HiddenAllOpt();
        }
        #endregion

        #region 设置调色板

        private void Slider_StylusMove(object sender, StylusEventArgs e)
        {

        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Slider values are cast to byte, which drops any fraction.
            byte valA = (byte)val_slider_a.Value;
            byte valR = (byte)val_slider_r.Value;
            byte valG = (byte)val_slider_g.Value;
            byte valB = (byte)val_slider_b.Value;
            val_txt_a.Text = valA.ToString();
            val_txt_r.Text = valR.ToString();
            val_txt_g.Text = valG.ToString();
            val_txt_b.Text = valB.ToString();
            SetColor(valA, valR, valG, valB);
        }

        public void SetColor(byte A, byte R, byte G, byte B)
        {
            // A is a percentage used as the blend weight: 10 means 0.1.
            double valA = A / 100.0;
            // The colour swatch is always shown opaque, whatever the blend weight.
            System.Windows.Media.Color mediaColor = System.Windows.Media.Color.FromArgb(255, R, G, B);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(mediaColor);
            n_showColor.Background = brush;
            // The Scalar is built in B, G, R order to match the channel order of OpenCV images.
            RongHe_Mat(Opt_MatData, new Scalar(B, G, R), valA);
            Show_Changed = true;
        }


        /// <summary>
        ///  融合方法
        /// </summary>
        public void RongHe_Mat(Mat mat1, Scalar scal, double alpha = 0.5)
        {
            Mat dst = new Mat();
            // A solid image of the chosen colour, the same size as mat1. AddWeighted needs both
            // inputs to match in size and type, so mat1 is expected to be 8-bit with three
            // channels.
            Mat mat2 = new Mat(mat1.Rows, mat1.Cols, MatType.CV_8UC3, scal);
            // Each pixel becomes (1 - alpha) times the picture plus alpha times the colour. With a
            // channel of 200, a colour of 0 and alpha 0.1, the result is 180.
            Cv2.AddWeighted(mat1, 1 - alpha, mat2, alpha, 0.0, dst);
            // The blend becomes the preview only; Opt_MatData is unchanged.
            Show_MatData = dst;
            Y_ReSetShowImage();
        }

        /// <summary>
        /// 自由滚动Slider的取值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void val_slider_a_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            Slider txt = (Slider)sender;
            double val = txt.Value;
            //  光标在文本上是往上滚动，大于0是往上滚动，小于0是往下滚动
            if (e.Delta > 0)
            {
                val += 1;
            }
            else
            {
                val--;
            }
            // One step per wheel event whatever the size of Delta, rounded to a whole number and
            // kept within the slider's own range. For example, 99.6 scrolled up becomes 100.6 and
            // rounds to 101, then the Maximum applies.
            val = Convert.ToInt32(val);
            if (val > txt.Maximum)
                val = txt.Maximum;
            else if (val < txt.Minimum)
                val = txt.Minimum;
            txt.Value = val;
        }

        private void val_txt_a_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox txt = (TextBox)sender;
                int val;
                // Alpha is a percentage from 0 to 100, because SetColor divides it by 100.
                if (!int.TryParse(txt.Text, out val) || val < 0 || val > 100)
                {
                    System.Windows.Forms.MessageBox.Show("请输入0-100");
                    txt.SelectAll();
                }
                else
                {
                    val_slider_a.Value = val;
                    ByTxtBoxSetColor();
                }
            }
        }

        private void val_txt_r_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox txt = (TextBox)sender;
                int val;
                // The red, green and blue boxes accept 0 to 255.
                if (!int.TryParse(txt.Text, out val) || val < 0 || val > 255)
                {
                    System.Windows.Forms.MessageBox.Show("请输入0-255");
                    txt.SelectAll();
                }
                else
                {
                    val_slider_r.Value = val;
                    ByTxtBoxSetColor();
                }
            }
        }

        private void val_txt_g_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox txt = (TextBox)sender;
                int val;
                if (!int.TryParse(txt.Text, out val) || val < 0 || val > 255)
                {
                    System.Windows.Forms.MessageBox.Show("请输入0-255");
                    txt.SelectAll();
                }
                else
                {
                    val_slider_g.Value = val;
                    ByTxtBoxSetColor();
                }
            }
        }

        private void val_txt_b_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox txt = (TextBox)sender;
                int val;
                if (!int.TryParse(txt.Text, out val) || val < 0 || val > 255)
                {
                    System.Windows.Forms.MessageBox.Show("请输入0-255");
                    txt.SelectAll();
                }
                else
                {
                    val_slider_b.Value = val;
                    ByTxtBoxSetColor();
                }
            }
        }
        /// <summary>
        ///  根据文本输入框设置调色
        /// </summary>
        private void ByTxtBoxSetColor()
        {
            byte txtA = (byte)val_slider_a.Value;
            byte txtR = (byte)val_slider_r.Value;
            byte txtG = (byte)val_slider_g.Value;
            byte txtB = (byte)val_slider_b.Value;
            SetColor(txtA, txtR, txtG, txtB);
        }

        private void n_showColor_MouseUp(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.ColorDialog dlg = new System.Windows.Forms.ColorDialog();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                // Picking a colour resets the blend weight to 10 percent.
                val_slider_a.Value = 10;
                val_slider_r.Value = dlg.Color.R;
                val_slider_g.Value = dlg.Color.G;
                val_slider_b.Value = dlg.Color.B;
                BySliderSetColor();

            }
        }

        private void val_slider_a_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Recomputes on every thumb movement. Each call blends from Opt_MatData, so tints
            // never pile up.
            BySliderSetColor();
        }


        /// <summary>
        /// 根据Slider设置调色
        /// </summary>
        private void BySliderSetColor()
        {
            byte valA = (byte)val_slider_a.Value;
            byte valR = (byte)val_slider_r.Value;
            byte valG = (byte)val_slider_g.Value;
            byte valB = (byte)val_slider_b.Value;
            val_txt_a.Text = valA.ToString();
            val_txt_r.Text = valR.ToString();
            val_txt_g.Text = valG.ToString();
            val_txt_b.Text = valB.ToString();
            SetColor(valA, valR, valG, valB);
        }
        #endregion

        #region 增加文字操作
        private void WenZi_Click(object sender, RoutedEventArgs e)
        {
            HiddenAllOpt();
            // The text panel opens only when SetCutBorder succeeds.
            if (SetCutBorder(3))
            {
                WenZi.Visibility = Visibility.Visible;
            }
        }


       private void addWenZi_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every edit redraws the PNG on disk and reloads it, so the frame always shows the
            // current text.
            CreateWenZiImage(addWenZi.Text);

            Mat wenzimat = reset_wenzi();
            // The frame is resized to the new image while keeping its top-left corner.
            reset_wenzi_size(wenzimat.Width, wenzimat.Height);
        }

        /// <summary>
        /// 重置文字内容
        /// </summary>
        public Mat reset_wenzi()
        {
            // ImreadModes.Unchanged keeps the PNG's alpha channel.
            Mat wenzi_mat = new Mat(N_WenZiImagePath, ImreadModes.Unchanged);
            BitmapSource bit = wenzi_mat.ToBitmapSource();
            System.Windows.Media.ImageBrush imgbrush = new System.Windows.Media.ImageBrush { ImageSource = bit };//转换为画刷 
            // The text image is painted as the frame's background, as a preview of the overlay.
            Cut_Border.Background = imgbrush;
            return wenzi_mat;
        }

        /// <summary>
        ///  设置边框大小
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void reset_wenzi_size(double width, double height)
        {
            Cut_Border.Width = width;
            Cut_Border.Height = height;
            Logo_Width = width;
            Logo_Height = height;

            // The top-left position is kept, so the text frame grows to the right and downward.
            double position_x = Cut_Border.Margin.Left;
            double position_y = Cut_Border.Margin.Top;

            double t_width = Cut_Border.Width;
            double t_height = Cut_Border.Height;

            Cut_Border.Margin = new Thickness(position_x, position_y, 0, 0);
            SetSidePoints(position_x, position_y, t_width, t_height); //设置边角图片
        }

        /// <summary>
        /// 设置字体颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cut_color(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog dlg = new System.Windows.Forms.ColorDialog();

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The box shows 100, but WenZi_A is not changed here. wenzi_color takes the dialog
                // colour whole, including that colour's own alpha.
                wenzi_toumindu.Text = "100";
                wenzi_color = dlg.Color;
                System.Windows.Media.SolidColorBrush solidbrush1 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(dlg.Color.A, dlg.Color.R, dlg.Color.G, dlg.Color.B));
                wenzicolor.Background = solidbrush1;
                // Redraws the text image in the new colour and shows it in the frame.
                CreateWenZiImage(addWenZi.Text);
                reset_wenzi();//重置图片文字
            }
        }


        /// <summary>
        /// 设置文字透明度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wenzi_toumindu_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release, not only on Return.
            bool lookValue = int.TryParse(wenzi_toumindu.Text, out int a);
            if (lookValue)
            {
                // Maps a percentage to 0..255 with integer division: 50 gives 127, 150 gives 382,
                // which is then limited to 255, and negative input gives 0.
                int key = 255 * a / 100;

                //控制最值  0--255
                WenZi_A = key < 0 ? 0 : key;
                WenZi_A = WenZi_A > 255 ? 255 : WenZi_A;

                // Only the alpha changes; the colour keeps its red, green and blue.
                wenzi_color = Color.FromArgb(WenZi_A, wenzi_color.R, wenzi_color.G, wenzi_color.B);

                //设置图片
                System.Windows.Media.SolidColorBrush solidbrush1 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(wenzi_color.A, wenzi_color.R, wenzi_color.G, wenzi_color.B));
                wenzicolor.Background = solidbrush1;
                CreateWenZiImage(addWenZi.Text);
                reset_wenzi();//重置图片文字
            }
            else
            {
                // Text that is not a number is replaced with "0", and the alpha keeps its previous
                // value.
                wenzi_toumindu.Text = "0";
            }
        }
    }
    #endregion
}

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace WelsaZa.Helper
{
    /// <summary>
    /// 图片处理帮助类
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// 在原图上添加水印（水印自身的透明度保留）
        /// </summary>
        /// <param name="src">原图</param>
        /// <param name="water">水印图</param>
        /// <param name="x">水印左上角 x</param>
        /// <param name="y">水印左上角 y</param>
        /// <param name="width">水印宽度</param>
        /// <param name="height">水印高度</param>
        /// <returns>32 位 ARGB 的新图</returns>
        public static Bitmap AddWater(Bitmap src, Bitmap water, int x, int y, int width, int height)
        {
            Bitmap result = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(src, new Rectangle(0, 0, src.Width, src.Height), 0, 0, src.Width, src.Height, GraphicsUnit.Pixel);
                g.SetClip(new Rectangle(x, y, width, height));
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(water, new Rectangle(x, y, width, height), 0, 0, water.Width, water.Height, GraphicsUnit.Pixel);
            }
            return result;
        }
    }
}

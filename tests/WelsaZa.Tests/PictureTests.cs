/*
 * Checks the picture editor's colour work by pixel values: Filter_Calculate's per-pixel filters,
 * ImageHelper.AddWater blending a half-transparent watermark into one rectangle, and
 * OpenCV_ImageHelper's tint and brightness on a grey Mat.
 */
using System.Drawing;
using System.Drawing.Imaging;
using OpenCvSharp;
using WelsaZa.Helper;
using Xunit;

namespace WelsaZa.Tests
{
    // The picture editor's filters (Add_Filter), watermark/text (AddImage) and tints.
    public class PictureTests
    {
        /// <summary>
        /// The filter from DisPost_RGB rewrites the channels through ref arguments, so they are
        /// read back afterwards in r, g, b, a order.
        /// </summary>
        private static int[] Filter(Filter_Type type, int r, int g, int b, int a)
        {
            Filter_Calculate.DisPost_RGB(type).Cal_RGBA(ref r, ref g, ref b, ref a);
            return new[] { r, g, b, a };
        }

        [Fact]
        public void Filters_GiveTheirColours_AndKeepAlpha()
        {
            Assert.Equal(new[] { 192, 171, 133, 77 }, Filter(Filter_Type.HuaiJiu, 100, 150, 200, 77));
            // The plain mean of 100, 150 and 200 is 150, so the expected 140 is not an unweighted
            // average.
            Assert.Equal(new[] { 140, 140, 140, 77 }, Filter(Filter_Type.HuiDu, 100, 150, 200, 77));
            // These two inputs fall on opposite sides of the black-and-white cut, so all three
            // channels go to 255 together or to 0 together.
            Assert.Equal(new[] { 255, 255, 255, 77 }, Filter(Filter_Type.HeiBai, 100, 150, 200, 77));
            Assert.Equal(new[] { 0, 0, 0, 77 }, Filter(Filter_Type.HeiBai, 200, 60, 90, 77));
            Assert.Equal(new[] { 39, 88, 156, 77 }, Filter(Filter_Type.AnDiao, 100, 150, 200, 77));
        }

        [Fact]
        public void AddWater_BlendsOnlyInsideItsRectangle_As32bppArgb()
        {
            Bitmap src = new Bitmap(20, 20, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(src))
            {
                g.Clear(Color.FromArgb(255, 200, 0, 0));
            }
            Bitmap water = new Bitmap(4, 4, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(water))
            {
                g.Clear(Color.FromArgb(128, 0, 0, 255));
            }

            Bitmap result = ImageHelper.AddWater(src, water, 5, 6, 4, 4);

            Assert.Equal(PixelFormat.Format32bppArgb, result.PixelFormat);
            for (int y = 0; y < 20; y++)
            {
                for (int x = 0; x < 20; x++)
                {
                    Color c = result.GetPixel(x, y);
                    // Inside x 5–8 and y 6–9, alpha 128 gives about 200·127/255 ≈ 100 red and
                    // 255·128/255 ≈ 128 blue, and the ranges allow for rounding.
                    if (x >= 5 && x < 9 && y >= 6 && y < 10)
                    {
                        Assert.InRange(c.R, 95, 105);
                        Assert.InRange(c.B, 123, 132);
                    }
                    else
                    {
                        Assert.Equal(Color.FromArgb(255, 200, 0, 0), c);
                    }
                }
            }
        }

        [Fact]
        public void OpenCVHelper_TintsAndBrightens()
        {
            Mat gray = new Mat(2, 2, MatType.CV_8UC3, new Scalar(101, 101, 101));

            Vec3b blue = OpenCV_ImageHelper.Set_AddColorImage(gray, "蓝色").Get<Vec3b>(1, 1);
            Vec3b same = OpenCV_ImageHelper.Set_AddColorImage(gray, "绿色").Get<Vec3b>(1, 1);
            Vec3b brighter = OpenCV_ImageHelper.HSV(gray, 0, 20).Get<Vec3b>(0, 0);

            // 蓝色 raises the first channel (blue, in OpenCV's BGR order) to 147 and lowers the
            // other two to 71, and HSV's 20 adds 20 to each channel, taking 101 to 121.
            Assert.Equal(new byte[] { 147, 71, 71 }, new[] { blue.Item0, blue.Item1, blue.Item2 });
            Assert.Equal(new byte[] { 101, 101, 101 }, new[] { same.Item0, same.Item1, same.Item2 });
            Assert.Equal(new byte[] { 121, 121, 121 }, new[] { brighter.Item0, brighter.Item1, brighter.Item2 });
        }
    }
}

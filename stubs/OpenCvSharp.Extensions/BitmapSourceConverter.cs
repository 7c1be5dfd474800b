// Stand-in for OpenCvSharp's WpfExtensions package (BitmapSourceConverter), which the package registry does not serve.
// Only what the picture editor calls: Mat -> BitmapSource for 8UC3 (Bgr24) and 8UC4 (Bgra32).
using System;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OpenCvSharp.Extensions
{
    public static class BitmapSourceConverter
    {
        public static BitmapSource ToBitmapSource(this Mat src)
        {
            PixelFormat format;
            if (src.Type() == MatType.CV_8UC3)
                format = PixelFormats.Bgr24;
            else if (src.Type() == MatType.CV_8UC4)
                format = PixelFormats.Bgra32;
            else
                throw new NotSupportedException("Mat type " + src.Type() + " is not supported");

            int width = src.Width, height = src.Height, step = (int)src.Step();
            int stride = width * src.ElemSize();
            byte[] pixels = new byte[stride * height];
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(src.Data + y * step, pixels, y * stride, stride);
            }
            return BitmapSource.Create(width, height, 96, 96, format, null, pixels, stride);
        }
    }
}

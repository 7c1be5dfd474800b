// Stand-in for OpenCvSharp's Extensions package (BitmapConverter), which the package registry does not serve.
// Only what the picture editor calls: Mat <-> System.Drawing.Bitmap for 8UC3 (Format24bppRgb) and 8UC4 (Format32bppArgb).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(this Mat src)
        {
            PixelFormat format;
            // Only 8UC3 and 8UC4 Mats convert in this stub, and any other type throws
            // NotSupportedException, whereas OpenCvSharp's BitmapConverter also turns 8-bit
            // single-channel Mats into indexed bitmaps.
            if (src.Type() == MatType.CV_8UC3)
                format = PixelFormat.Format24bppRgb;
            else if (src.Type() == MatType.CV_8UC4)
                format = PixelFormat.Format32bppArgb;
            else
                throw new NotSupportedException("Mat type " + src.Type() + " is not supported");

            Bitmap dst = new Bitmap(src.Width, src.Height, format);
            BitmapData data = dst.LockBits(new Rectangle(0, 0, dst.Width, dst.Height), ImageLockMode.WriteOnly, format);
            try
            {
                CopyRows(src.Data, (int)src.Step(), data.Scan0, data.Stride, src.Width * src.ElemSize(), src.Height);
            }
            finally
            {
                dst.UnlockBits(data);
            }
            return dst;
        }

        public static Mat ToMat(this Bitmap src)
        {
            MatType type;
            // Likewise only 24bpp RGB and 32bpp ARGB bitmaps convert here, while OpenCvSharp also
            // accepts indexed and other 32bpp formats.
            if (src.PixelFormat == PixelFormat.Format24bppRgb)
                type = MatType.CV_8UC3;
            else if (src.PixelFormat == PixelFormat.Format32bppArgb)
                type = MatType.CV_8UC4;
            else
                throw new NotSupportedException("Bitmap format " + src.PixelFormat + " is not supported");

            Mat dst = new Mat(src.Height, src.Width, type);
            BitmapData data = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadOnly, src.PixelFormat);
            try
            {
                CopyRows(data.Scan0, data.Stride, dst.Data, (int)dst.Step(), dst.Width * dst.ElemSize(), dst.Height);
            }
            finally
            {
                src.UnlockBits(data);
            }
            return dst;
        }

        // Both sides hold B, G, R(, A) bytes per pixel; only the row padding differs.
        private static void CopyRows(IntPtr from, int fromStride, IntPtr to, int toStride, int rowBytes, int rows)
        {
            byte[] row = new byte[rowBytes];
            for (int y = 0; y < rows; y++)
            {
                Marshal.Copy(from + y * fromStride, row, 0, rowBytes);
                Marshal.Copy(row, 0, to + y * toStride, rowBytes);
            }
        }
    }
}

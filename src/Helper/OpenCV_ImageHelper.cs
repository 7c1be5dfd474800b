/*
 * Two OpenCvSharp adjustments for 8-bit BGR images, each returning a new Mat and leaving the input
 * as it was. HSV scales the V channel of an HSV copy, and Set_AddColorImage blends a solid color
 * over the picture.
 */
using OpenCvSharp;

namespace WelsaZa.Helper
{
    /// <summary>
    /// OpenCV 图片处理
    /// </summary>
    public static class OpenCV_ImageHelper
    {
        /// <summary>
        /// 在 HSV 空间调整明度：V 乘以 (100 + threshold) / 100 再加上 lightness
        /// </summary>
        /// <param name="optMat">BGR 图</param>
        /// <param name="threshold">对比 -100..100</param>
        /// <param name="lightness">亮度 -100..100</param>
        /// <returns>新的 BGR 图</returns>
        public static Mat HSV(Mat optMat, float threshold, float lightness)
        {
            Mat hsv = new Mat();
            Cv2.CvtColor(optMat, hsv, ColorConversionCodes.BGR2HSV);
            Mat[] channels = Cv2.Split(hsv);
            // Only V changes, and converting back to CV_8UC1 saturates to 0..255. With threshold
            // 20 and lightness 10, V 100 becomes 100 * 1.2 + 10 = 130, and V 250 becomes 310,
            // stored as 255.
            channels[2].ConvertTo(channels[2], MatType.CV_8UC1, (100 + threshold) / 100.0, lightness);
            Cv2.Merge(channels, hsv);
            Mat ret = new Mat();
            Cv2.CvtColor(hsv, ret, ColorConversionCodes.HSV2BGR);
            return ret;
        }

        /// <summary>
        /// 给图片叠加一层颜色（黄色、紫色、蓝色），其它颜色返回原图的副本
        /// </summary>
        /// <param name="optMat">BGR 图</param>
        /// <param name="color">颜色名</param>
        /// <returns></returns>
        public static Mat Set_AddColorImage(Mat optMat, string color)
        {
            Scalar scalar;
            if (color == "黄色")
            {
                // Scalar values are in B, G, R order to match the image.
                scalar = new Scalar(0, 255, 255);
            }
            else if (color == "紫色")
            {
                scalar = new Scalar(128, 0, 128);
            }
            else if (color == "蓝色")
            {
                scalar = new Scalar(255, 0, 0);
            }
            else
            {
                return optMat.Clone();
            }
            Mat colorMat = new Mat(optMat.Rows, optMat.Cols, optMat.Type(), scalar);
            Mat ret = new Mat();
            // Keeps 70% of the picture and adds 30% of the color: a channel of 100 under purple's
            // 128 becomes 70 + 38.4 = 108.
            Cv2.AddWeighted(optMat, 0.7, colorMat, 0.3, 0, ret);
            return ret;
        }
    }
}

/*
 * Chooses a per-pixel color formula by filter kind. DisPost_RGB maps each Filter_Type to a new
 * private ICalRGB instance, and the caller runs Cal_RGBA on each pixel's channels in place. None
 * of the formulas changes A, and results can fall outside 0..255.
 */
namespace WelsaZa.Helper
{
    /// <summary>
    /// 滤镜种类
    /// </summary>
    public enum Filter_Type
    {
        /// <summary>怀旧</summary>
        HuaiJiu,
        /// <summary>灰度</summary>
        HuiDu,
        /// <summary>黑白</summary>
        HeiBai,
        /// <summary>暗调</summary>
        AnDiao
    }

    /// <summary>
    /// 计算一个像素的滤镜颜色，结果由调用方限制在 0..255
    /// </summary>
    public interface ICalRGB
    {
        void Cal_RGBA(ref int R, ref int G, ref int B, ref int A);
    }

    /// <summary>
    /// 根据滤镜种类得到计算方法
    /// </summary>
    public static class Filter_Calculate
    {
        public static ICalRGB DisPost_RGB(Filter_Type filter_Type)
        {
            switch (filter_Type)
            {
                case Filter_Type.HuaiJiu:
                    return new HuaiJiu_RGB();
                case Filter_Type.HuiDu:
                    return new HuiDu_RGB();
                case Filter_Type.HeiBai:
                    return new HeiBai_RGB();
                case Filter_Type.AnDiao:
                    return new AnDiao_RGB();
            }
            // Reached only for a value outside the four enum members, in which case the caller
            // gets null.
            return null;
        }

        /// <summary>
        /// 亮度（灰度值）
        /// </summary>
        private static int Gray(int R, int G, int B)
        {
            // Integer weights that sum to 1000 give the luminance; pure red (255,0,0) gives 76245
            // / 1000 = 76.
            return (R * 299 + G * 587 + B * 114) / 1000;
        }

        /// <summary>
        /// 怀旧（棕褐色）
        /// </summary>
        private class HuaiJiu_RGB : ICalRGB
        {
            public void Cal_RGBA(ref int R, ref int G, ref int B, ref int A)
            {
                // The copies keep the original channels, because R is overwritten before G and B
                // are computed from it. White gives R 344, G 306 and B 238, so the caller has to
                // clamp.
                int r = R, g = G, b = B;
                R = (int)(0.393 * r + 0.769 * g + 0.189 * b);
                G = (int)(0.349 * r + 0.686 * g + 0.168 * b);
                B = (int)(0.272 * r + 0.534 * g + 0.131 * b);
            }
        }

        /// <summary>
        /// 灰度
        /// </summary>
        private class HuiDu_RGB : ICalRGB
        {
            public void Cal_RGBA(ref int R, ref int G, ref int B, ref int A)
            {
                R = G = B = Gray(R, G, B);
            }
        }

        /// <summary>
        /// 黑白：灰度过半为白，否则为黑
        /// </summary>
        private class HeiBai_RGB : ICalRGB
        {
            public void Cal_RGBA(ref int R, ref int G, ref int B, ref int A)
            {
                // The threshold is 128: gray 127 becomes black and gray 128 becomes white.
                R = G = B = Gray(R, G, B) >= 128 ? 255 : 0;
            }
        }

        /// <summary>
        /// 暗调：每个通道按自身比例压暗
        /// </summary>
        private class AnDiao_RGB : ICalRGB
        {
            public void Cal_RGBA(ref int R, ref int G, ref int B, ref int A)
            {
                // Squaring and dividing by 255 keeps 0 and 255 fixed and darkens the middle
                // values: 128 becomes 16384 / 255 = 64.
                R = R * R / 255;
                G = G * G / 255;
                B = B * B / 255;
            }
        }
    }
}

/*
 * Supplies colors and brushes for chart drawing. GetColors fills a caller's collection either with
 * the named WPF colors bright enough by GetBright or with a fixed ten-color palette. OperateColor
 * and GetLightColor derive variants by adding to the RGB channels, with the private GetByte
 * clamping each channel into 0–255 and the alpha set to full opacity. The brush methods chain
 * their overloads down to one linear and one radial builder, each with two gradient stops.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace OBDALIA.Chart.Common
{
    /// <summary>
    /// 静态类 颜色辅助类
    /// </summary>
    public static class ColorHelper
    {

        public static void GetColors(Collection<Color> host, bool isFromSystemColors)
        {
            // The collection is emptied first, so each call replaces its contents instead of
            // appending.
            host.Clear();
            if (isFromSystemColors)
            {
                // Reflection enumerates the public static properties of Colors, each a named
                // Color; GetValue ignores its target argument for static properties.
                var t = typeof(Colors);
                var pros = t.GetProperties();
                foreach (var p in pros)
                {
                    var itemValue = (Color)p.GetValue(t, null);
                    var bright = GetBright(itemValue);
                    // Only colors with a weighted brightness above 50 are kept; for example Black
                    // scores 0 and is skipped, while White scores 255 and is kept.
                    if (bright > 50)
                        host.Add(itemValue);
                }
            }
            else
            {
                // Fixed palette used when system colors are not requested; every entry is fully
                // opaque and callers receive them in this order.
                host.Add(Color.FromArgb(0xff, 0x31, 0x64, 0xa0));
                host.Add(Color.FromArgb(0xff, 0xbf, 0x74, 0x22));
                host.Add(Color.FromArgb(0xff, 0xa3, 0x32, 0x2e));
                host.Add(Color.FromArgb(0xff, 0x72, 0x8d, 0x39));
                host.Add(Color.FromArgb(0xff, 0x5a, 0x42, 0x77));
                host.Add(Color.FromArgb(0xff, 0x2a, 0x7e, 0x95));
                host.Add(Color.FromArgb(0xff, 0x74, 0x8e, 0xa2));
                host.Add(Color.FromArgb(0xff, 0x01, 0x5d, 0x5d));
                host.Add(Color.FromArgb(0xff, 0x5d, 0x7b, 0x03));
                host.Add(Color.FromArgb(0xff, 0xA3, 0x7C, 0x0C));
            }
        }

        /// <summary>
        /// 方法 颜色操作
        /// </summary>
        public static Color OperateColor(Color color, int operateValue)
        {
            // The same offset goes to each channel and GetByte clamps the sum, so R=250 with +10
            // becomes 255 and R=5 with -10 becomes 0; the source alpha is dropped.
            var fr = GetByte((color.R) + operateValue);
            var fg = GetByte((color.G) + operateValue);
            var fb = GetByte((color.B) + operateValue);
            return Color.FromArgb(0xff, fr, fg, fb);
        }

        public static double GetBright(Color color)
        {
            // The weights sum to 1, so the result stays within 0–255 for any color.
            return 0.3 * color.R + 0.5 * color.G + 0.2 * color.B;
        }

        /// <summary>
        /// 方法 根据基准颜色，生成一个最亮的颜色
        /// </summary>
        public static Color GetLightColor(Color color, double distance)
        {
            double fr, fg, fb;
            // The branches pass the smallest channel as the helper's first base, while each
            // channel keeps its own divisor: red 3, green 5, blue 2. For example (100,200,150)
            // with distance 60 takes the first branch and gets +10 red, +3 green and +7.5 blue,
            // giving (110,203,157).
            if (color.R < color.G)
            {
                if (color.R < color.B)
                    GetLightColor(distance, color.R, color.G, color.B, 3, 5, 2, out fr, out fg, out fb);
                else
                    GetLightColor(distance, color.B, color.G, color.R, 2, 5, 3, out fb, out fg, out fr);
            }
            else
            {
                if (color.B < color.G)
                    GetLightColor(distance, color.B, color.G, color.R, 2, 5, 3, out fb, out fg, out fr);
                else
                    GetLightColor(distance, color.G, color.B, color.R, 5, 2, 3, out fg, out fb, out fr);
            }
            // The helper handles only one overflow chain, so a sum can still pass 255; GetByte
            // clamps it to 255 instead of letting a byte cast wrap it to a dark value.
            return Color.FromArgb(0xff, GetByte(color.R + fr), GetByte(color.G + fg), GetByte(color.B + fb));
        }

        /// <summary>
        /// 方法 获取线性渐变笔刷
        /// </summary>
        public static LinearGradientBrush GetLinearGradientBrush(Color color)
        {
            // Defaults to a diagonal from the given color at the lower-left corner to white beyond
            // the upper right, in coordinates relative to the filled area.
            return GetLinearGradientBrush(color, new Point(0d, 1d), new Point(1.5d, -0.5d));
        }

        /// <summary>
        /// 方法 获取线性笔刷
        /// </summary>
        public static LinearGradientBrush GetLinearGradientBrush(Color color, Point startPoint, Point endPoint)
        {
            return GetLinearGradientBrush(color, Colors.White, startPoint, endPoint);
        }

        public static LinearGradientBrush GetLinearGradientBrush(Color colorFrom, Color colorTo, Point startPoint, Point endPoint)
        {
            LinearGradientBrush brush = new LinearGradientBrush();
            brush.StartPoint = startPoint;
            brush.EndPoint = endPoint;
            var from = new GradientStop();
            from.Offset = 0;
            from.Color = colorFrom;
            var to = new GradientStop();
            to.Offset = 1;
            to.Color = colorTo;
            brush.GradientStops.Add(from);
            brush.GradientStops.Add(to);
            return brush;
        }

        /// <summary>
        /// 方法 径向渐变
        /// </summary>
        public static RadialGradientBrush GetRadialGradientBrush(Color color)
        {
            // The gradient origin defaults to (0.7, 0.2), toward the upper right of the filled
            // area.
            return GetRadialGradientBrush(color, new Point(0.7, 0.2));
        }

        /// <summary>
        /// 方法 径向渐变
        /// </summary>
        public static RadialGradientBrush GetRadialGradientBrush(Color color, Point originPoint)
        {
            // Unlike the linear overloads, white is the start color here, at the origin, fading to
            // the given color at the edge.
            return GetRadialGradientBrush(Colors.White, color, originPoint);
        }

        /// <summary>
        /// 方法 径向渐变
        /// </summary>
        public static RadialGradientBrush GetRadialGradientBrush(Color colorFrom, Color colorTo, Point originPoint)
        {
            RadialGradientBrush brush = new RadialGradientBrush();
            brush.GradientOrigin = originPoint;
            var from = new GradientStop();
            from.Offset = 0;
            from.Color = colorFrom;
            var to = new GradientStop();
            to.Offset = 1;
            to.Color = colorTo;
            brush.GradientStops.Add(from);
            brush.GradientStops.Add(to);
            return brush;
        }

        #region 辅助方法 GetLightColor
        private static void GetLightColor(double distance, double base1, double base2, double base3, double param1, double param2, double param3, out double value1, out double value2, out double value3)
        {
            // The first base, the smallest channel, gets half the distance over its divisor while
            // the other two get a quarter over theirs, so it rises fastest.
            var halfDis = distance / 2;
            value1 = halfDis / param1;
            value2 = halfDis / 2 / param2;
            value3 = halfDis / 2 / param3;
            var over1 = base1 + value1 - 255;
            var over2 = base2 + value2 - 255;
            var over3 = base3 + value3 - 255;
            // A channel that would pass 255 is capped there and its excess, divided by the
            // receiving channel's divisor, moves to another channel; a second overflow moves on
            // once more, in an order that differs per branch.
            if (over1 > 0)
            {
                value1 = value1 - over1;
                value2 = value2 + over1 / param2;
                over2 = base2 + value2 - 255;
                if (over2 > 0)
                {
                    value2 = value2 - over2;
                    value3 = value3 + over2 / param3;
                }
            }
            else if (over2 > 0)
            {
                value2 = value2 - over2;
                value1 = value1 + over2 / param1;
                over1 = base1 + value1 - 255;
                if (over1 > 0)
                {
                    value1 = value1 - over1;
                    value3 = value3 + over1 / param3;
                }

            }
            else if (over3 > 0)
            {
                value3 = value3 - over3;
                value1 = value1 + over3 / param1;
                over1 = base1 + value1 - 255;
                if (over1 > 0)
                {
                    value1 = value1 - over1;
                    value2 = value2 + over1 / param2;
                }
            }
        }

        private static byte GetByte(double value)
        {
            // The cast truncates fractions, so 157.5 becomes 157; 0 and below give 0, and 255 and
            // above give 255.
            if (value > 0 && value < 255)
            {
                return (byte)value;
            }
            else if (value >= 255)
            {
                return byte.MaxValue;
            }
            else
                return byte.MinValue;
        }
        #endregion
    }
}

/*
 * Converts between radians and degrees at 180 degrees per π radians; for example GetDegress(π/2)
 * gives 90 and GetRadian(180) gives π.
 */
using System;

namespace OBDALIA.Chart.Common
{
    /// <summary>
    /// 静态类 数学辅助类
    /// </summary>
    public static class MathHelper
    {
        public static double GetDegress(double radian)
        {
            return (radian / Math.PI) * 180;
        }

        public static double GetRadian(double degress)
        {
            return (degress / 180) * Math.PI;
        }
    }
}

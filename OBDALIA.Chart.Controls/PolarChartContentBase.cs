/*
 * Chart content whose scale spreads the maximum value over 360 rather than over the control's
 * height.
 */
using System.Windows;
using System.Windows.Controls;
using OBDALIA.Chart.Common.Interfaces;
using OBDALIA.Chart.Data;
using OBDALIA.Chart.Controls;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 极坐标图表内容基类。
    /// </summary>
	public class PolarChartContentBase : ChartContentBase
	{
		/// <summary>
		/// 计算最大值。
		/// </summary>
		protected override void ComputeMaxValue()
		{
			foreach (var item in this.SeriesDatas)
			{
				// Set on every point before the base method reads each SuperposedResult.
				item.IsSumSubItems = true;

			}

			// 父类方法。
			base.ComputeMaxValue();
		}

		/// <summary>
		/// 重置1单位像素。
		/// </summary>
		protected override void ResetUnitPixel()
		{
			// Example: MaxValue 200 gives 1.8 per unit.
			this.UnitPixel = 360 / this.MaxValue;
		}
	}
}

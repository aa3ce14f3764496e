using System.Windows;
using System.Windows.Controls;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 表示饼形图图表内容基类。
    /// </summary>
	public class PieChartContent : PolarChartContentBase
	{
		/// <summary>
		/// 初始化一个 PieChartContent 的新实例。
		/// </summary>
		public PieChartContent()
			: base()
		{
			// Points the control at its own default style rather than the base class style.
			this.DefaultStyleKey = typeof(PieChartContent);
		}
	}
}

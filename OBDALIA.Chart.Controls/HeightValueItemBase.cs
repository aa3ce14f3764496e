using System.Windows;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 表示抽象的对应高度量值的绘制项基类。
    /// </summary>
    public abstract class HeightValueItemBase : _3DableGraphicItemBase
	{
		#region methods.
		/// <summary>
		/// 重置 UI 。
		/// </summary>
		protected override void ResetUI()
		{
			// 注意：由于以下代码不等于虚方法中的父类代码，
			// 最好先调用父类，因为当前子类的后续代码建立于父类。

			// 父类代码块。
			base.ResetUI();

			// 子类重载部分。
			if (!this.Value.Equals(double.NaN))
			{
				// Height is value times pixels per unit. Example: 2.45 × 80 = 196. A NaN value
				// falls back to a fixed height of 10.
				this.Height = this.UnitPixel * this.Value;
			}
			else
			{
				this.Height = 10;
			}
		}

		/// <summary>
		/// 初始化一个 HeightValueItemBase 的新实例（基类）。
		/// </summary>
		protected HeightValueItemBase()
		{

		}
		#endregion methods.
	}
}

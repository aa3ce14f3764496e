/*
 * Lets a gradient decorator switch its InternalFill to a plain brush of Fill and back again.
 */
using System.Windows.Media;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 表示渐变填充装饰器。
    /// </summary>
	public abstract class GradientFillableDecorator : FillableDecorator
	{
		private GradientBrush originalInternalFill = null;

		/// <summary>
		/// 获取或设置是否强制改变渐变画刷为纯色。
		/// </summary>
		public bool IsForcedToSolid
		{
			get { return this.isForcedToSolid; }
			set
			{
				if (value)
				{
					// Only a gradient is saved, so setting true twice keeps the first gradient
					// rather than saving the solid brush.
					GradientBrush originalBrush = this.InternalFill as GradientBrush;
					if (originalBrush != null)
					{
						this.originalInternalFill = originalBrush;
					}
					this.InternalFill = new SolidColorBrush(this.Fill);
				}
				else
				{
					if (this.originalInternalFill != null)
					{
						// Restoring leaves the saved gradient in place; if none was saved, the
						// solid brush stays.
						this.InternalFill = this.originalInternalFill;
					}
				}
				this.isForcedToSolid = value;
			}
		}

		private bool isForcedToSolid = false;

		/// <summary>
		/// 初始化一个 GradientFillableDecorator 的新实例（抽象类）。
		/// </summary>
		protected GradientFillableDecorator() 
			: base()
		{

		}
	}
}

using System.Windows;
using OBDALIA.Chart.Controls.Interfaces;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 表示可转为 3D 效果的绘制项（基类）。
    /// </summary>
    public abstract class _3DableGraphicItemBase : GraphicItemBase, I3Dable
	{
		#region dependency properties.
		/// <summary>
		/// 获取或设置 是否为 3D 效果 的DependencyProperty。
		/// </summary>
		public static readonly DependencyProperty Is3DProperty =
			DependencyProperty.Register("Is3D", typeof(bool), typeof(_3DableGraphicItemBase),
			new PropertyMetadata(true, OnUIPropertiesChanged));
		#endregion dependency properties.

		#region public properties.

		/// <summary>
		/// 获取或设置是否为 3D 效果。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public bool Is3D
		{
			get { return (bool)GetValue(Is3DProperty); }
			set { SetValue(Is3DProperty, value); }
		}

		#endregion public properties.

		#region methods.
		/// <summary>
		/// 重置UI。
		/// </summary>
		protected override void ResetUI()
		{
			// The base reset runs first so the decorator has its fill and stroke thickness before
			// the 2D or 3D renderer reads them.
			base.ResetUI();
			if (this.Is3D)
			{
				this.Render3DUI();
			}
			else
			{
				this.Render2DUI();
			}
		}

        /// <summary>
        /// 渲染2d界面
        /// </summary>
        protected abstract void Render2DUI();

        /// <summary>
        /// 渲染3d界面
        /// </summary>
        protected abstract void Render3DUI();

		/// <summary>
		/// 初始化一个 _3DableGraphicItemBase 的新实例（基类）。
		/// </summary>
		protected _3DableGraphicItemBase()
		{
		}
		#endregion methods.
	}
}

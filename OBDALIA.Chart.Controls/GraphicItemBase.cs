using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OBDALIA.Chart.Controls.Interfaces;

namespace OBDALIA.Chart.Controls
{
	/// <summary>
	/// 表示图形的抽象基类。
	/// </summary>
	public abstract class GraphicItemBase : Control, IRatable
	{
		#region events.
		/// <summary>
		/// 资源变更（ResettingUI）事件。
		/// </summary>
		public event EventHandler ResettingUI;
		#endregion

		#region public properties.

		/// <summary>
		/// 获取或设置填充画笔。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public Color Fill
		{
			get { return (Color)GetValue(FillProperty); }
			set { SetValue(FillProperty, value); }
		}

		/// <summary>
		/// 获取或设置单位长度。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public double UnitPixel
		{
			get { return (double)GetValue(UnitPixelProperty); }
			set { SetValue(UnitPixelProperty, value); }
		}

		/// <summary>
		/// 获取或设置值。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		/// <summary>
		/// 获取或设置绘图装饰器。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public FillableDecorator Decorator
		{
			get { return (FillableDecorator)GetValue(DecoratorProperty); }
			set { SetValue(DecoratorProperty, value); }
		}
		#endregion public properties.

		#region dependency properties.

		/// <summary>
		/// 获取或设置 绘图区域背景 的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty FillProperty =
			DependencyProperty.Register("Fill", typeof(Color), typeof(GraphicItemBase),
			new PropertyMetadata(Colors.Blue, OnUIPropertiesChanged));

		/// <summary>
		/// 获取或设置 单位长度 的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty UnitPixelProperty =
			DependencyProperty.Register("UnitPixel", typeof(double), typeof(GraphicItemBase),
			new PropertyMetadata(10.0, OnUIPropertiesChanged));

		/// <summary>
		/// 获取或设置 值 的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(double), typeof(GraphicItemBase),
			new PropertyMetadata(double.NaN, OnUIPropertiesChanged));

		/// <summary>
		/// 获取或设置 绘图装饰器 的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty DecoratorProperty =
			DependencyProperty.Register("Decorator", typeof(FillableDecorator), typeof(GraphicItemBase),
			new PropertyMetadata(null));
		#endregion dependency properties.

		#region protected features.

		/// <summary>
		/// 公共依赖属性更改时调用的静态方法。
		/// </summary>
		/// <param name="sender"><see cref="System.Windows.DependencyObject" />.</param>
		/// <param name="args"><see cref="System.Windows.DependencyPropertyChangedEventArgs" />.</param>
		protected static void OnUIPropertiesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			GraphicItemBase item = sender as GraphicItemBase;
			if (item != null)
			{
				// The static callback covers property changes and the instance overload covers
				// events; both go through ResetUIBase so nothing renders before the template
				// exists.
				item.ResetUIBase();
			}
		}

		/// <summary>
		/// 公共事件更改时调用的实例方法。
		/// </summary>
		/// <param name="sender"><see cref="System.Object" />.</param>
		/// <param name="args"><see cref="System.EventArgs" />.</param>
		protected void OnUIPropertiesChanged(object sender, EventArgs args)
		{
			this.ResetUIBase();
		}
		#endregion protected features.

		#region methods.

		/// <summary>
		/// 已应用模板。
		/// </summary>
		public override void OnApplyTemplate()
		{
			// The flag is set before the reset so that the ResetUIBase call at the end is not
			// ignored.
			this.hasApplyTemplate = true;
			base.OnApplyTemplate();
			this.ResetUIBase();
		}

		private bool hasApplyTemplate = false;

		/// <summary>
		/// 重置UI。
		/// </summary>
		protected virtual void ResetUI()
		{
			// 设置资源发生更改（ResettingUI）事件的触发。
			if (this.ResettingUI != null)
			{
				// Subscribers are notified before the decorator is updated, so they still see the
				// previous decorator state.
				this.ResettingUI(this, new EventArgs());
			}

			// 这层 if 将后的代码可以说是一份对标准实现的默认值。
			if (this.Decorator != null)
			{
				this.Decorator.Fill = this.Fill;
				// The stroke is a quarter of the unit length. Example: UnitPixel 10 gives 2.5. The
				// decorator raises anything below 1 to 1.
				this.Decorator.InternalStrokeThickness = this.UnitPixel / 4;
			}
		}

		/// <summary>
		/// 设置重置界面事件处理。
		/// </summary>
		protected void SetResetUIEventHandlers()
		{
			// Only subclasses that call this redraw on resize; PointItem calls it from its
			// constructor.
			this.SizeChanged += new SizeChangedEventHandler(this.OnUIPropertiesChanged);
		}

		/// <summary>
		/// 重置基类界面。
		/// </summary>
		protected void ResetUIBase()
		{
			// Calls made before the template is applied are dropped; OnApplyTemplate performs the
			// first reset.
			if (this.hasApplyTemplate)
			{
				this.ResetUI();
			}
		}

		/// <summary>
		/// 初始化一个 GraphicItemBase 类的新实例。
		/// </summary>
		protected GraphicItemBase()
		{
			
		}
		#endregion methods.
	}
}

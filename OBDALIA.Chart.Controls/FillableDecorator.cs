/*
 * Holds the colour and the owning graphic item that a concrete decorator turns into the brushes a
 * graphic item draws with. Changing Fill or GraphicItem calls the subclass's ResetInternalFill,
 * which is where InternalFill and InternalStroke get rebuilt; only subclasses can set those two.
 * GraphicItemBase.ResetUI pushes its own Fill and a stroke thickness of a quarter of its UnitPixel
 * into this object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OBDALIA.Chart.Controls.Interfaces;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 表示绘图装饰器抽象类。
    /// </summary>
	public abstract class FillableDecorator : DependencyObject, IFillable
	{
		/// <summary>
		/// 初始化一个 FillableDecorator 的新实例（抽象类）。
		/// </summary>
		protected FillableDecorator()
		{

		}

		/// <summary>
		/// 重置内部填充。
		/// </summary>
		protected abstract void ResetInternalFill();

		#region public properties.

		/// <summary>
		/// 获取或设置填充。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public Color Fill
		{
			get { return (Color)GetValue(FillProperty); }
			set { SetValue(FillProperty, value); }
		}

		/// <summary>
		/// 获取或设置图形项的引用。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public GraphicItemBase GraphicItem
		{
			get { return (GraphicItemBase)GetValue(GraphicItemProperty); }
			set { SetValue(GraphicItemProperty, value); }
		}

		/// <summary>
		/// 获取内部填充。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public Brush InternalFill
		{
			// Protected setter: outside code reads the brush, but only the decorator itself
			// produces it.
			get { return (Brush)GetValue(InternalFillProperty); }
			protected set { SetValue(InternalFillProperty, value); }
		}

		/// <summary>
		/// 获取内部边笔触。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public Brush InternalStroke
		{
			// Like InternalFill, this stays null until a subclass sets it.
			get { return (Brush)GetValue(InternalStrokeProperty); }
			protected set { SetValue(InternalStrokeProperty, value); }
		}

		/// <summary>
		/// 获取或设置内部边笔触粗度。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public double InternalStrokeThickness
		{
			get { return (double)GetValue(InternalStrokeThicknessProperty); }
			// The property setter turns NaN and anything below 1 into 1; a value written straight
			// through SetValue or a binding skips this clamp. Example: UnitPixel 10 gives 2.5,
			// which is kept; UnitPixel 2 gives 0.5, which is stored as 1.
			set { SetValue(InternalStrokeThicknessProperty,
				double.NaN.Equals(value)
				|| value < 1 ? 1 : value); }
		}
		#endregion public properties.

		#region dependency properties.

		/// <summary>
		/// 填充 的依赖属性。
		/// </summary>
		public static readonly DependencyProperty FillProperty
			= DependencyProperty.Register("Fill", typeof(Color), typeof(FillableDecorator), new PropertyMetadata(Colors.Blue, OnFillPropertyChanged));
		/// <summary>
		/// Fires only when the colour really changes, so copying an unchanged Fill from the graphic
		/// item on each ResetUI does not rebuild the brushes.
		/// </summary>
		private static void OnFillPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			FillableDecorator decorator = sender as FillableDecorator;
			if (decorator != null)
			{
				decorator.ResetInternalFill();
			}
		}

		/// <summary>
		/// 图形项 的依赖属性。
		/// </summary>
		public static readonly DependencyProperty GraphicItemProperty
			= DependencyProperty.Register("GraphicItem", typeof(GraphicItemBase), typeof(FillableDecorator), new PropertyMetadata(null, OnGraphicItemPropertyChanged));
		/// <summary>
		/// Attaching the decorator to an item, as PointItem does right after creating one, rebuilds
		/// the fill straight away.
		/// </summary>
		private static void OnGraphicItemPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			FillableDecorator decorator = sender as FillableDecorator;
			if (decorator != null)
			{
				decorator.ResetInternalFill();
			}
		}

		/// <summary>
		/// 获取或设置内部填充的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty InternalFillProperty =
			DependencyProperty.Register("InternalFill", typeof(Brush), typeof(FillableDecorator),
			new PropertyMetadata(null));

		/// <summary>
		/// 获取或设置内部边笔触的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty InternalStrokeProperty =
			DependencyProperty.Register("InternalStroke", typeof(Brush), typeof(FillableDecorator),
			new PropertyMetadata(null));

		/// <summary>
		/// 获取或设置内部边笔触粗度的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty InternalStrokeThicknessProperty =
			DependencyProperty.Register("InternalStrokeThickness", typeof(double), typeof(FillableDecorator),
			new PropertyMetadata((double)5));
        #endregion dependency properties.
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Common.Interfaces;
using OBDALIA.Chart.Controls.Interfaces;
using OBDALIA.Chart.Data;
using OBDALIA.Chart.Data.Interfaces;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 图表内容基类。
    /// 提供了图表中多系列的不兼容叠加功能、实现了 3D 化开关。
    /// </summary>
	[TemplatePart(Name = "PART_COORDINATE_CONTENT", Type = typeof(CoordinateContentBase))]
	public class ChartContentBase : Control, IDataEnumerable<IDataPoint>, IRatable, I3Dable
	{
		/// <summary>
		/// 初始化一个 ChartContentBase 的新实例。
		/// </summary>
		public ChartContentBase()
			: base()
		{
			// 初始化各个系列的数据列表。
			this.SeriesDatas = new DataPointCollection();
			this.SeriesLabels = new ObservableDictionary<string, Brush>();
			this.Colors = new ObservableCollection<Color>();
			// 获取颜色。
			ColorHelper.GetColors(this.Colors, false);
			// Datas and SeriesDatas refer to the same collection, so enumerating Datas sees every
			// series update.
			this.Datas = this.SeriesDatas;

			// 绑定各个事件处理。
			this.SeriesDatas.UpdateCompleted += new EventHandler(this.OnSeriesDataUpdateCompleted);
			// A size change only raises a flag; the unit pixel is recomputed in the next arrange
			// pass, once the final size is known.
			this.SizeChanged += new SizeChangedEventHandler(this.OnSizeChanged);
		}

		/// <summary>
		/// 静态方法：获取指定高度（2D）中的 1 值单位的像素数量。
		/// </summary>
		/// <param name="height">指定高度。</param>
		/// <param name="value">1值对应的量值。</param>
		/// <returns>1 值单位对应的像素数量返回值。</returns>
		public static double GetUnitPixel(double height, double value)
		{
			// Scales so the maximum value fills 70% of the height, leaving headroom. Example:
			// height 350, value 100 gives 2.45 pixels per unit. A zero value yields infinity.
			return height / value * 0.7;
		}

		#region public properties and events. 共有属性和事件

		/// <summary>
		/// 表示最大值发生更改事件。
		/// </summary>
		public event EventHandler MaxValueChanged;

		/// <summary>
		/// 表示系列标注的键值对发生初始化完成时触发的事件。
		/// </summary>
		public event EventHandler LabelsReseted;

		/// <summary>
		/// 获取或设置系列数据集。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public DataPointCollection SeriesDatas 
		{
			get { return (DataPointCollection)GetValue(SeriesDatasProperty); }
			private set { SetValue(SeriesDatasProperty, value); }
		}

		/// <summary>
		/// 获取或设置系列标注——以数据节点名为 Name、以画笔为 Value 的可观察字典。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public ObservableDictionary<string, Brush> SeriesLabels
		{
			get { return (ObservableDictionary<string, Brush>)GetValue(SeriesLabelsProperty); }
			private set { SetValue(SeriesLabelsProperty, value); }
		}

		/// <summary>
		/// 获取最大值。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public double MaxValue
		{
			get { return (double)GetValue(MaxValueProperty); }
			private set { SetValue(MaxValueProperty, value); }
		}

		/// <summary>
		/// Every change to MaxValue rescales UnitPixel, so the two stay consistent without a
		/// separate call.
		/// </summary>
		private static void OnMaxValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			ChartContentBase chart = sender as ChartContentBase;
			if (chart != null)
			{
				chart.ResetUnitPixel();
			}
		}

		/// <summary>
		/// 获取或设置 1 值对应的像素数量。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public double UnitPixel
		{
			get { return (double)GetValue(UnitPixelProperty); }
			set { SetValue(UnitPixelProperty, value); }
		}

		/// <summary>
		/// 获取或设置是否为 3D 效果。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public bool Is3D
		{
			get { return (bool)GetValue(Is3DProperty); }
			set { SetValue(Is3DProperty, value); }
		}

		/// <summary>
		/// 获取或设置所有系列的画笔。
		/// </summary>
		[System.ComponentModel.Category("TCChart")]
		public ObservableCollection<Color> Colors
		{
			get { return (ObservableCollection<Color>)GetValue(ColorsProperty); }
			private set { SetValue(ColorsProperty, value); }
		}

		#region data source.

		private IEnumerable<IDataPoint> _datas;

		/// <summary>
		/// 数据源。
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public IEnumerable<IDataPoint> Datas
		{
			get
			{
				return _datas;
			}

			private set
			{
				_datas = value;
			}
		}

		#endregion data source.

		#region DependencyProperties. 依赖属性

		/// <summary>
		/// 获取或设置系列数据集的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty SeriesDatasProperty =
			DependencyProperty.Register("SeriesDatas", typeof(DataPointCollection), typeof(ChartContentBase),
			new PropertyMetadata(null));

		/// <summary>
		/// 获取或设置系列标注的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty SeriesLabelsProperty =
			DependencyProperty.Register("SeriesLabels", typeof(ObservableDictionary<string, Brush>), typeof(ChartContentBase),
			new PropertyMetadata(null));

		/// <summary>
		/// 获取或设置最大值的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty MaxValueProperty =
			DependencyProperty.Register("MaxValue", typeof(double), typeof(ChartContentBase),
			new PropertyMetadata((double)100, new PropertyChangedCallback(OnMaxValueChanged)));

		/// <summary>
		/// 获取或设置1单位像素的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty UnitPixelProperty =
			DependencyProperty.Register("UnitPixel", typeof(double), typeof(ChartContentBase),
			new PropertyMetadata((double)10));

		/// <summary>
		/// 获取或设置是否为3D效果的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty Is3DProperty =
			DependencyProperty.Register("Is3D", typeof(bool), typeof(ChartContentBase),
			new PropertyMetadata(true));

		/// <summary>
		/// 获取或设置所有系列颜色的依赖属性描述器。
		/// </summary>
		public static readonly DependencyProperty ColorsProperty =
			DependencyProperty.Register("Colors", typeof(ObservableCollection<Color>), typeof(ChartContentBase),
			new PropertyMetadata(null));

		#endregion DependencyProperties.
		#endregion public properties and events. 共有属性和事件

		#region overrides

		/// <summary>
		/// UIElement 在 ArrangeOverride 中重新放置自身及其子元素的重写方法。 
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// The flag starts true, so the first arrange records a size. A later arrange records
			// its size, and recomputes the unit pixel, when SizeChanged set the flag again or the
			// size differs from the stored one.
			if (this.isInUIRefresh || this.finalSize != finalSize)
			{
				this.finalSize = finalSize;
				this.ResetUnitPixel();
				this.isInUIRefresh = false;
			}
			// The stored size is always the incoming one by now.
			return base.ArrangeOverride(this.finalSize);
		}

		#endregion overrides

		#region event handlers

		private void OnSeriesDataUpdateCompleted(object sender, EventArgs args)
		{
			// The maximum is computed before the labels are reset, so LabelsReseted handlers
			// already see the new MaxValue.
			this.ComputeMaxValue();
			this.ResetLabels();
		}

		#endregion event handlers
		
		#region methods

		private Size finalSize;
		private bool isInUIRefresh = true;

		
		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			this.isInUIRefresh = true;
		}

		/// <summary>
		/// 重置1单位像素。
		/// </summary>
		protected virtual void ResetUnitPixel()
		{
			// Before the first arrange finalSize is zero, so UnitPixel becomes 0 until a real
			// height is stored.
			this.UnitPixel = GetUnitPixel(this.finalSize.Height, this.MaxValue);
		}

		/// <summary>
		/// 计算最大值。
		/// </summary>
		protected virtual void ComputeMaxValue()
		{
			// 设置大值为以前大值，以便对比变化后，设置属性，引发UI重绘。
			double maxValue = this.MaxValue;
			// 已知数据点一个是堆叠块的数量是2维的（一维象限——二维堆叠块数量），最大值意味着数据点的（堆叠块）量值的和的最大值，
			// 列如：
			// 2000 => [100, 120] sum = 220;
			// 2001 => [108, 130] sum = 238;
			// 2002 => [110, 100] sum = 210;
			// 那么此方法的作用就是把用户预先设置的最大值与此范围进行相互取大（最大值可能用户会有预先设置的话）。
			// 先处理一维，即数据点；
			// 第二步处理二维，即处理数据点内部数据项之间的叠加。（此功能也就是要实现图表数据节点的不兼容叠加功能。）

			bool isFirstResult = true;
			foreach (ISuperposable data in this.SeriesDatas)
			{
				SuperposedResultInfo result = data.SuperposedResult as SuperposedResultInfo;
				if (result != null)
				{
					// The first result is taken even if it is smaller, so the maximum can shrink.
					// After that only larger results replace it. Example: MaxValue 100 or 238 with
					// sums 220, 238, 210 gives 238.
					maxValue = (isFirstResult || maxValue < result.MaxValue) ? result.MaxValue : maxValue;
					isFirstResult = false;
				}
			}

			// MaxValue is set and the event raised only on a real change, which avoids redundant
			// rescaling and redraws.
			if (!this.MaxValue.Equals(maxValue))
			{
				this.MaxValue = maxValue;

				// 通知图表控件视图进行更新。
				if (this.MaxValueChanged != null)
				{
					this.MaxValueChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// 重置系列标注的键值对。
		/// </summary>
		public void ResetLabels()
		{
			this.SeriesLabels.Clear();
			// Colours are handed out in order of first appearance, and wrap around Colors as the
			// drawn points' colours do.
			int i = 0;
			if (this.SeriesDatas != null)
			{
				foreach (IDataPoint item in this.SeriesDatas)
				{
					//下面这层如果能改为 INamedDataItemSeries 则效果更佳，但是SuperposedSeriesDiffered 直接就用了此类型
					IEnumerable<IDataPoint> subItems = item.Value as IEnumerable<IDataPoint>; // 用于 SuperposedSeriesDifferedChart
					if (subItems != null) //只存在堆叠图与气泡图中
					{
						foreach (IDataPoint nitem in subItems)
						{
							// Nested titles can repeat across data points; duplicates are skipped,
							// so each title keeps its first colour.
							if (!this.SeriesLabels.ContainsKey(nitem.Title))
							{
								this.SeriesLabels.Add(nitem.Title, new SolidColorBrush(this.Colors[i++ % this.Colors.Count]));
							}
						}
					}
					else //只存在CartesianChart中
					{
						// A repeated title keeps its first colour, but still takes its place in the
						// colour order, as each top-level point does when it is drawn.
						if (!this.SeriesLabels.ContainsKey(item.Title))
						{
							this.SeriesLabels.Add(item.Title, new SolidColorBrush(this.Colors[i % this.Colors.Count]));
						}
						i++;
					}
				}
			}

			if (this.LabelsReseted != null)
			{
				this.LabelsReseted(this, new EventArgs());
			}
		}

		#endregion methods
	}
}

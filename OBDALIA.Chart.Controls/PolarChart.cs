/*
 * Chart container whose item changes throw unless every added item is a PolarChartContentBase.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using OBDALIA.Chart.Common;
using OBDALIA.Chart.Controls.Interfaces;
using OBDALIA.Chart.Data;
using System.Collections.Specialized;

namespace OBDALIA.Chart.Controls
{
    /// <summary>
    /// 极坐标系统
    /// </summary>
    public class PolarChart : ChartBase
    {
        #region Public methods

        public PolarChart()
            : base()
        {
            DefaultStyleKey = typeof(PolarChart);
        }

        #endregion

        #region Protected methods

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs args)
        {
            if (null != args.NewItems)//参数合法性检验
            {
                foreach (var item in args.NewItems)
                {
                    // Checked before base.OnItemsChanged, so a rejected batch never reaches the
                    // base handling; a null item fails IsInstanceOfType and throws too, while
                    // removals and resets carry no NewItems and pass.
                    if (!(typeof(PolarChartContentBase).IsInstanceOfType(item)))
                    {
                        throw new InvalidCastException("Items in ChartBase should be an instance of PolarChartContentBase.");
                    }
                }
            }

            base.OnItemsChanged(args);
        }

        #endregion
    }
}

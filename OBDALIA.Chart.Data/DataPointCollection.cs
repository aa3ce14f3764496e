/*
 * Keeps an observable list of data points and lets a caller bracket a batch of edits with
 * IsUpdating, raising UpdateCompleted when it ends. It also merges every point's range into one
 * SuperposedResultInfo, so the collection can itself serve as a nested DataPoint value.
 */
namespace OBDALIA.Chart.Data
{
    using System;
    using System.Collections.ObjectModel;
    using OBDALIA.Chart.Common.Interfaces;
    using OBDALIA.Chart.Data.Interfaces;

    /// <summary>
    /// DataPoint集合
    /// </summary>
    public class DataPointCollection : ObservableCollection<IDataPoint>, IUpdateNotifyEnumerable<IDataPoint>, ISuperposable
    {
        #region 属性

        private bool isUpdating = false;
        /// <summary>是否正在更新</summary>
        public bool IsUpdating
        {
            get 
            {
                return this.isUpdating; 
            }
            set 
            {
                this.isUpdating = value;
                // Every assignment of false raises UpdateCompleted, even if IsUpdating was already
                // false, while setting true raises nothing.
                if (!this.isUpdating)
                {
                    //停止更新时候,激发事件
                    if (this.updateCompleted != null)
                    {
                        this.updateCompleted(this, new EventArgs());
                    }
                }
            }
        }

        private bool isSumSubItems;
        /// <summary>
        /// 是否叠加该点的子点数据
        /// </summary>
        public bool IsSumSubItems
        {
            get { return isSumSubItems; }
            set { isSumSubItems = value; }
        }

        /// <summary>
        /// 叠加的结果
        /// </summary>
        public object SuperposedResult
        {
            get 
            {
                //如果没有子项,返回null
                if (this.Count > 0)
                {
                    SuperposedResultInfo info = null;
                    // Each item is cast to DataPoint, so the items must be DataPoint instances and
                    // not other IDataPoint types.
                    foreach (DataPoint item in this)
                    {
                        // The as cast binds tighter than |, so each point's range is cast first
                        // and then widened into the running one, and a null range leaves it
                        // unchanged. Ranges (5,5) and (4,0) give MaxValue 5, MinValue 0.
                        info = info | item.SuperposedResult as SuperposedResultInfo;
                    }

                    return info;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region 事件
        private EventHandler updateCompleted;
        /// <summary>
        /// 发生更新完毕事件
        /// </summary>
        public event EventHandler UpdateCompleted
        {
            add
            {
                this.updateCompleted += value;
            }
            remove
            {
                this.updateCompleted -= value;
            }
        }
        #endregion
    }
}

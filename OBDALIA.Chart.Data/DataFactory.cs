namespace OBDALIA.Chart.Data
{
    using OBDALIA.Chart.Data.Interfaces;

    /// <summary>
    /// 数据生成类
    /// </summary>
    public class DataFactory
    {
        #region 构造函数 

        /// <summary>
        /// 初始化 DataFactory 类的新实例
        /// </summary>
        private DataFactory()
        {
        }
        #endregion

        #region 属性

        /// <summary>
        /// 静态实例
        /// </summary>
        private static DataFactory instance = new DataFactory();

        /// <summary>
        /// 获取静态实例
        /// </summary>
        public static DataFactory Instance
        {
            get
            {
                // The one instance is created at type initialisation. The private constructor
                // keeps it the only one.
                return instance;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 获取 DataPoint 实例
        /// </summary>
        /// <returns>DataPoint 实例</returns>
        public IDataPoint GetDataPoint()
        {
            // Every call returns a new DataPoint. As a DependencyObject, it belongs to the thread
            // that creates it.
            return new DataPoint();
        }

        /// <summary>
        /// 获取 DataPoint 实例
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="value">值</param>
        /// <returns>DataPoint 实例</returns>
        public IDataPoint GetDataPoint(string title, object value)
        {
            // Title and value pass through unchanged. Passing a DataPointCollection as the value
            // makes a nested point.
            return new DataPoint(title , value);
        }
        #endregion
    }
}

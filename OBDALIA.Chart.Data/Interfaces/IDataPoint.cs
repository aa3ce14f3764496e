namespace OBDALIA.Chart.Data.Interfaces
{
    using OBDALIA.Chart.Common.Interfaces;

    /// <summary>
    /// DataPoint接口
    /// </summary>
    public interface IDataPoint : INameable, ISuperposable
    {
        /// <summary>
        /// 获取或设置 值
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// 获取或设置附属数据的对象
        /// </summary>
        object Tag { get; set; }
    }
}

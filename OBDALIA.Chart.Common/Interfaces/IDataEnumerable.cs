using System.Collections.Generic;

namespace OBDALIA.Chart.Common.Interfaces
{
    /// <summary>
    /// Exposes the data items of a chart element.
    /// </summary>
    public interface IDataEnumerable<T>
    {
        /// <summary>
        /// x 属性 数据集合
        /// </summary>
        IEnumerable<T> Datas { get; }

    }
}

namespace OBDALIA.Chart.Common.Interfaces
{
    /// <summary>
    /// 元素具有叠加性，
    /// 如TC.Chart.Series.Bar与TC.Chart.Series.BarGroup
    /// </summary>
    public interface ISuperposable
    {
        /// <summary>
        /// 判断是否以组合形式显示
        /// </summary>
        bool IsSumSubItems { get; set; }

        /// <summary>
        /// x 属性 如果组合的话，则显示组合的结果。
        /// </summary>
        object SuperposedResult { get; }

    }
}

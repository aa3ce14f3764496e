namespace OBDALIA.Chart.Common.Interfaces
{
    /// <summary>
    /// Title is the name shown for the element.
    /// </summary>
    public interface INameable
    {
        /// <summary>
        /// x 属性 可视名称
        /// </summary>
        string Title { get; set; }

    }
}

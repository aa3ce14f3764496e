using System.Windows;
using OBDALIA.Chart.Controls;
using OBDALIA.Chart.Data;

namespace OBDALIA.Chart.Example
{
    /// <summary>
    /// Hosts a stacked bar chart, a point chart and a pie chart, each fed in code.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            string[] series = { "North", "South", "West" };
            double[,] sales = { { 100, 120, 60 }, { 108, 130, 75 }, { 110, 100, 90 } };
            Fill(this.Pillars, new[] { "2000", "2001", "2002" }, series, sales);
            Fill(this.Points, new[] { "2000", "2001", "2002" }, series, sales);
            // For the pie each category is a ring, from the centre outwards.
            Fill(this.Pie, new[] { "2001", "2002" }, series, new double[,] { { 108, 130, 75 }, { 110, 100, 90 } });
        }

        /// <summary>
        /// One point per category whose Value holds one point per series; setting IsUpdating to
        /// false ends the batch and lets the chart compute its maximum, labels and colours.
        /// </summary>
        private static void Fill(ChartContentBase content, string[] categories, string[] series, double[,] values)
        {
            content.SeriesDatas.IsUpdating = true;
            for (int c = 0; c < categories.Length; c++)
            {
                var points = new DataPointCollection();
                for (int s = 0; s < series.Length; s++)
                {
                    points.Add(DataFactory.Instance.GetDataPoint(series[s], values[c, s]));
                }
                content.SeriesDatas.Add(DataFactory.Instance.GetDataPoint(categories[c], points));
            }
            content.SeriesDatas.IsUpdating = false;
        }
    }
}

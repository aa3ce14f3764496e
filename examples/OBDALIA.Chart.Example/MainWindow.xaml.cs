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

            string[] years = { "2000", "2001", "2002" };
            string[] series = { "North", "South", "West" };
            double[][] sales = { new double[] { 100, 120, 60 }, new double[] { 108, 130, 75 }, new double[] { 110, 100, 90 } };
            Fill(this.Pillars, years, series, sales);
            Fill(this.Points, years, series, sales);
            // For the pie each category is a ring, from the centre outwards.
            Fill(this.Pie, new[] { years[1], years[2] }, series, new[] { sales[1], sales[2] });
        }

        /// <summary>
        /// One point per category whose Value holds one point per series; setting IsUpdating to
        /// false ends the batch and lets the chart compute its maximum, labels and colours.
        /// </summary>
        private static void Fill(ChartContentBase content, string[] categories, string[] series, double[][] values)
        {
            content.SeriesDatas.IsUpdating = true;
            for (int c = 0; c < categories.Length; c++)
            {
                var points = new DataPointCollection();
                for (int s = 0; s < series.Length; s++)
                {
                    points.Add(DataFactory.Instance.GetDataPoint(series[s], values[c][s]));
                }
                content.SeriesDatas.Add(DataFactory.Instance.GetDataPoint(categories[c], points));
            }
            content.SeriesDatas.IsUpdating = false;
        }
    }
}

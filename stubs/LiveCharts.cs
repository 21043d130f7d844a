// Stand-in for the LiveCharts chart library, which no registry serves: only the chart-point
// collection and point type that the calculator reads.
using System.Collections.ObjectModel;

namespace LiveCharts
{
    /// <summary>
    /// An observable collection of chart points.
    /// </summary>
    public class ChartValues<T> : ObservableCollection<T>
    {
    }
}

namespace LiveCharts.Defaults
{
    /// <summary>
    /// A chart point with an X and a Y value.
    /// </summary>
    public class ObservablePoint
    {
        public ObservablePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }
}

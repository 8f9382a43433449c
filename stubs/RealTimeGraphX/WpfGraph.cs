// Stand-in for the WPF part of the RealTimeGraphX graph library, which no package registry serves.
// The renderer is not rebuilt: the controller keeps the points pushed into its series, and the
// surface is a plain control that holds the controller and draws nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RealTimeGraphX.DataPoints;

namespace RealTimeGraphX.WPF
{
    public class WpfGraphDataSeries
    {
        public string Name { get; set; }
        public Color Stroke { get; set; }
        public float StrokeThickness { get; set; } = 1;
        public List<Point> Points { get; } = new List<Point>();
    }

    public class WpfGraphController<TXDataPoint, TYDataPoint>
        where TXDataPoint : GraphDataPoint
        where TYDataPoint : GraphDataPoint
    {
        public ObservableCollection<WpfGraphDataSeries> DataSeriesCollection { get; } = new ObservableCollection<WpfGraphDataSeries>();

        /// <summary>
        /// Adds one point to each series, the y values in the order of DataSeriesCollection.
        /// </summary>
        public void PushData(TXDataPoint x, params TYDataPoint[] y)
        {
            for (int i = 0; i < y.Length && i < DataSeriesCollection.Count; i++)
            {
                DataSeriesCollection[i].Points.Add(new Point(x.ToDouble(), y[i].ToDouble()));
            }
        }
    }

    public class WpfGraphSurface : Control
    {
        public static readonly DependencyProperty ControllerProperty =
            DependencyProperty.Register(nameof(Controller), typeof(object), typeof(WpfGraphSurface));

        public object Controller
        {
            get { return GetValue(ControllerProperty); }
            set { SetValue(ControllerProperty, value); }
        }
    }
}

// Stand-in for the data points of the RealTimeGraphX graph library, which no package registry
// serves: only the two point types the main window's graph uses.
using System;

namespace RealTimeGraphX.DataPoints
{
    public abstract class GraphDataPoint
    {
        /// <summary>
        /// The point's place on its axis as a plain number.
        /// </summary>
        public abstract double ToDouble();
    }

    public class TimeSpanDataPoint : GraphDataPoint
    {
        public TimeSpan Value { get; }

        public TimeSpanDataPoint(TimeSpan value)
        {
            Value = value;
        }

        public override double ToDouble()
        {
            return Value.TotalSeconds;
        }
    }

    public class DoubleDataPoint : GraphDataPoint
    {
        public double Value { get; }

        public DoubleDataPoint(double value)
        {
            Value = value;
        }

        public override double ToDouble()
        {
            return Value;
        }
    }
}

// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): an axis, plain (it lays out and draws nothing).
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Axis : Control
    {
        public AxisOrientation Orientation { get; set; }

        /// <summary>
        /// The length along the axis: the width for an X axis, the height otherwise.
        /// </summary>
        protected double GetLength(Size availableSize) => Orientation == AxisOrientation.X ? availableSize.Width : availableSize.Height;
    }
}

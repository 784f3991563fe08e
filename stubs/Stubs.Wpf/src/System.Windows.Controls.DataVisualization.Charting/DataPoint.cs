// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): the control of one data point, plain.
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class DataPoint : Control
    {
        public object ActualIndependentValue { get; set; }
    }
}

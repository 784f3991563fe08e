// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): an entry of a chart's legend and the series it is for.
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class LegendItem : ContentControl
    {
        public object Owner { get; set; }
    }
}

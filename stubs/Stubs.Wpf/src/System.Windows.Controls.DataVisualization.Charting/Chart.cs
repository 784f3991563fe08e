// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): the chart control, plain (it draws no chart).
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Chart : Control
    {
    }
}

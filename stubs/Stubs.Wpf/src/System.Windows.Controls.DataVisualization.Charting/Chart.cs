// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): the chart control; only the plain control the views derive from (its series and axes are not stood in for).
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Chart : Control
    {
    }
}

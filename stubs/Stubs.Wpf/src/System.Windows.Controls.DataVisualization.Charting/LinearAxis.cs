// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): a numeric axis, plain.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public class LinearAxis : RangeAxis
    {
    }
}

// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): the data point of a column series, plain.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public class ColumnDataPoint : DataPoint
    {
    }
}

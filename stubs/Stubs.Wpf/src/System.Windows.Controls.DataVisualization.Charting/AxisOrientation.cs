// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): the direction an axis runs in.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public enum AxisOrientation
    {
        None,
        X,
        Y
    }
}

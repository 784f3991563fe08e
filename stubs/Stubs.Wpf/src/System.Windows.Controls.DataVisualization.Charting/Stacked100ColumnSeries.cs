// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): a 100% stacked column series, plain.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Stacked100ColumnSeries : DefinitionSeries
    {
        protected override DataPoint CreateDataPoint() => new ColumnDataPoint();
    }
}

// Stands in for System.Windows.Controls.DataVisualization.Toolkit (not served): one series of a definition series, keeping its title.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public class SeriesDefinition : FrameworkElement
    {
        public object Title { get; set; }
    }
}

/*
 * Defines a chart type derived from the toolkit Chart whose static constructor replaces the
 * inherited default style key metadata.
 */
using System.Windows;
using System.Windows.Controls.DataVisualization.Charting;

namespace LorbeRel.Views.Dashboard.Controls
{
    public class ChartControl : Chart
    {
        static ChartControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChartControl), new FrameworkPropertyMetadata(null));
        }
    }
}

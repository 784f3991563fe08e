/*
 * Subclasses the toolkit Chart and, in its static constructor, gives the default style key
 * metadata a null default value.
 */
using System.Windows;
using System.Windows.Controls.DataVisualization.Charting;

namespace LorbeRel.Views.DashboardOld.Controls
{
    public class ChartControl : Chart
    {
        static ChartControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChartControl), new FrameworkPropertyMetadata(null));
        }
    }
}

/*
 * Code-behind for a XAML user control; construction just loads its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.ThreatProtection;

public partial class FeatureMetricsView : UserControl
{
    public FeatureMetricsView()
    {
        InitializeComponent();
    }
}

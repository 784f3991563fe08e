/*
 * Code-behind that only loads the chart view's XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Connection.Charts;

public partial class SimpleChartView : UserControl
{
    public SimpleChartView()
    {
        InitializeComponent();
    }
}

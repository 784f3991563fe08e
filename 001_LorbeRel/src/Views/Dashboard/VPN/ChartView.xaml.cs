/*
 * Code-behind for a XAML user control; construction just loads its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.VPN;

public partial class ChartView : UserControl
{
    public ChartView()
    {
        InitializeComponent();
    }
}

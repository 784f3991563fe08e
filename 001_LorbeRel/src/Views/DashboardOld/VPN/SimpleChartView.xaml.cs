/*
 * Code-behind for the simple chart view; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.VPN
{
    public partial class SimpleChartView : UserControl
    {
        public SimpleChartView()
        {
            InitializeComponent();
        }
    }
}

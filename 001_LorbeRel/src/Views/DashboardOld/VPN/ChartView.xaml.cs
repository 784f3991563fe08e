/*
 * Code-behind whose constructor only loads the chart view's XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.VPN
{
    public partial class ChartView : UserControl
    {
        public ChartView()
        {
            InitializeComponent();
        }
    }
}

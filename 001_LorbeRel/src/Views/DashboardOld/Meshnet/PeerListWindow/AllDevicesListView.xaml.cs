/*
 * Code-behind for the all-devices list; its constructor only calls InitializeComponent to load the
 * XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.Meshnet.PeerListWindow
{
    public partial class AllDevicesListView : UserControl
    {
        public AllDevicesListView()
        {
            InitializeComponent();
        }
    }
}

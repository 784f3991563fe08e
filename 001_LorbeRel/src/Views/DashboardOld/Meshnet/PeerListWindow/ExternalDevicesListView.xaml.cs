/*
 * Code-behind for the external devices list; its constructor only calls InitializeComponent to
 * load the XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.Meshnet.PeerListWindow
{
    public partial class ExternalDevicesListView : UserControl
    {
        public ExternalDevicesListView()
        {
            InitializeComponent();
        }
    }
}

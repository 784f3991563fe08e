/*
 * Code-behind for the personal devices list; its constructor only calls InitializeComponent to
 * load the XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.Meshnet.PeerListWindow
{
    public partial class PersonalDevicesListView : UserControl
    {
        public PersonalDevicesListView()
        {
            InitializeComponent();
        }
    }
}

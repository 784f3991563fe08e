/*
 * Code-behind for the dedicated IP server popup view; the constructor only loads the XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.ServerList.Popups
{
    /// <summary>
    /// Interaction logic for DedicatedIpServerPopupView.xaml
    /// </summary>
    public partial class DedicatedIpServerPopupView : UserControl
    {
        public DedicatedIpServerPopupView()
        {
            InitializeComponent();
        }
    }
}

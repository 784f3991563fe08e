/*
 * Code-behind for a WPF user control whose constructor calls InitializeComponent to load and build
 * its XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.SidePanel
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

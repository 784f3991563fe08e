using System.Windows.Controls;

namespace LorbeRel.NewViews.SidePanel
{
    /// <summary>
    /// Interaction logic for SidePanelServersView.xaml
    /// </summary>
    public partial class SidePanelServersView : UserControl
    {
        public SidePanelServersView()
        {
            // Builds the expander from the XAML; named controls exist only afterwards.
            InitializeComponent();
        }
    }
}

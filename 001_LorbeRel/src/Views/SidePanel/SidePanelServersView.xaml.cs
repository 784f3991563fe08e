using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel
{
    /// <summary>
    /// Interaction logic for SidePanelServersView.xaml
    /// </summary>
    public partial class SidePanelServersView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML layout for the side panel servers view.
        /// </summary>
        public SidePanelServersView()
        {
            InitializeComponent();
        }
    }
}

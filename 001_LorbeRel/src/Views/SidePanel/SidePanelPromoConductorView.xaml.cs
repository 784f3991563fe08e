/*
 * Code-behind that only loads this side-panel view's XAML when it is constructed.
 */
using System.Windows.Controls;


namespace LorbeRel.Views.SidePanel
{
    public partial class SidePanelPromoConductorView : UserControl
    {
        public SidePanelPromoConductorView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind that only builds this side-panel view from its XAML markup on construction.
 */
using System.Windows.Controls;


namespace LorbeRel.Views.SidePanel
{
    public partial class SidePanelConnectToFastestView : UserControl
    {
        public SidePanelConnectToFastestView()
        {
            InitializeComponent();
        }
    }
}

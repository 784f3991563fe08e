/*
 * Code-behind for the side panel view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel
{
    public partial class SidePanelView : UserControl
    {
        public SidePanelView()
        {
            InitializeComponent();
        }
    }
}

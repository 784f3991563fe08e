/*
 * User control that does nothing beyond loading the content its markup defines.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel
{
    public partial class SidePanelElementsView : UserControl
    {
        public SidePanelElementsView()
        {
            InitializeComponent();
        }
    }
}

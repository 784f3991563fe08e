/*
 * User control whose constructor does nothing but load its markup content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel.Connection
{
    public partial class PauseConnectionView : UserControl
    {
        public PauseConnectionView()
        {
            InitializeComponent();
        }
    }
}

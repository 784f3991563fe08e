/*
 * User control whose sole code loads the layout defined in its markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel.Connection
{
    public partial class ConnectionStatusView : UserControl
    {
        public ConnectionStatusView()
        {
            InitializeComponent();
        }
    }
}

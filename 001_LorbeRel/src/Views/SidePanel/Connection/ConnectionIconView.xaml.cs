/*
 * User control that just loads its markup-declared layout when constructed.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel.Connection
{
    public partial class ConnectionIconView : UserControl
    {
        public ConnectionIconView()
        {
            InitializeComponent();
        }
    }
}

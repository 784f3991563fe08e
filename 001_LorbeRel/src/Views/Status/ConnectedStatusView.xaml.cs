/*
 * Code-behind for the connected status view; it only loads its XAML.
 */
using System.Windows.Controls;


namespace LorbeRel.Views.Status
{
    public partial class ConnectedStatusView : UserControl
    {
        public ConnectedStatusView()
        {
            InitializeComponent();
        }
    }
}

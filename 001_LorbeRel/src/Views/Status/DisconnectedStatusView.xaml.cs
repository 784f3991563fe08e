/*
 * Code-behind for the disconnected status view; it only loads its XAML markup.
 */
using System.Windows.Controls;


namespace LorbeRel.Views.Status
{
    public partial class DisconnectedStatusView : UserControl
    {
        public DisconnectedStatusView()
        {
            InitializeComponent();
        }
    }
}

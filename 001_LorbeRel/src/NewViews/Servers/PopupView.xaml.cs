/*
 * Code-behind for the servers popup view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Servers
{
    public partial class ServersPopupView : UserControl
    {
        public ServersPopupView()
        {
            InitializeComponent();
        }
    }
}

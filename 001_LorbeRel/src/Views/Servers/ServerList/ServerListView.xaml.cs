/*
 * Code-behind for the server list view; the constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.ServerList
{
    /// <summary>
    /// Interaction logic for ServerListView.xaml
    /// </summary>
    public partial class ServerListView : UserControl
    {
        public ServerListView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the connection settings view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Settings.Connection
{
    public partial class ConnectionSettingsView : UserControl
    {
        public ConnectionSettingsView()
        {
            InitializeComponent();
        }
    }
}

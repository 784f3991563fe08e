/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Connection
{
    /// <summary>
    /// Interaction logic for ConnectionStateView.xaml
    /// </summary>
    public partial class ConnectionStateView : UserControl
    {
        public ConnectionStateView()
        {
            InitializeComponent();
        }
    }
}

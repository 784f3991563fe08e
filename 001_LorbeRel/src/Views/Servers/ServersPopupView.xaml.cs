/*
 * WPF user control whose content and bindings come from XAML; the constructor only loads that
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers
{
    /// <summary>
    /// Interaction logic for ServersPopupView.xaml
    /// </summary>
    public partial class ServersPopupView : UserControl
    {
        public ServersPopupView()
        {
            InitializeComponent();
        }
    }
}

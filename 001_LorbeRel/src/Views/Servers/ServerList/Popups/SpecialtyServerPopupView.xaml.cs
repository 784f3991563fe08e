/*
 * Code-behind for the specialty server popup view; the constructor only loads the XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.ServerList.Popups
{
    /// <summary>
    /// Interaction logic for SpecialtyServerPopupView.xaml
    /// </summary>
    public partial class SpecialtyServerPopupView : UserControl
    {
        public SpecialtyServerPopupView()
        {
            InitializeComponent();
        }
    }
}

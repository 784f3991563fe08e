/*
 * Code-behind for the country server popup view; the constructor only loads the XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.ServerList.Popups
{
    /// <summary>
    /// Interaction logic for CountryServerPopupView.xaml
    /// </summary>
    public partial class CountryServerPopupView : UserControl
    {
        public CountryServerPopupView()
        {
            InitializeComponent();
        }
    }
}

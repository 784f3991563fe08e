/*
 * Code-behind for a WPF user control whose constructor calls InitializeComponent to build the
 * content defined in its XAML.
 */
namespace LorbeRel.NewViews.SidePanel
{
    using System.Windows.Controls;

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

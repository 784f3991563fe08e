/*
 * Code-behind for a WPF user control whose constructor calls InitializeComponent to load and build
 * its XAML-defined content.
 */
namespace LorbeRel.NewViews.SidePanel
{
    using System.Windows.Controls;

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

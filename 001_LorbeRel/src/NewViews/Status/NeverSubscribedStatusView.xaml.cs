/*
 * Code-behind for a WPF user control whose constructor calls InitializeComponent to load and build
 * its XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Status
{
    /// <summary>
    /// Interaction logic for NeverSubscribedStatusView.xaml
    /// </summary>
    public partial class NeverSubscribedStatusView : UserControl
    {
        public NeverSubscribedStatusView()
        {
            InitializeComponent();
        }
    }
}

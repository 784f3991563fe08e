/*
 * Code-behind for a WPF user control whose constructor calls InitializeComponent to build its
 * XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Status
{
    /// <summary>
    /// Interaction logic for PauseConnectionPopupView.xaml
    /// </summary>
    public partial class PauseConnectionPopupView : UserControl
    {
        public PauseConnectionPopupView()
        {
            InitializeComponent();
        }
    }
}

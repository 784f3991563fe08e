/*
 * Code-behind for a WPF user control whose constructor calls InitializeComponent to build its
 * XAML-defined content.
 */
namespace LorbeRel.NewViews.Status
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DisconnectedStatusView.xaml
    /// </summary>
    public partial class DisconnectedStatusView : UserControl
    {
        public DisconnectedStatusView()
        {
            InitializeComponent();
        }
    }
}

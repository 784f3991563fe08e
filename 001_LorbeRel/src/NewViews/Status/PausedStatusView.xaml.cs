namespace LorbeRel.NewViews.Status
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PausedStatusView.xaml
    /// </summary>
    public partial class PausedStatusView : UserControl
    {
        public PausedStatusView()
        {
            // Builds the layout from the XAML; named controls exist only afterwards.
            InitializeComponent();
        }
    }
}

namespace LorbeRel.NewViews.Status
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for InactiveStatusView.xaml
    /// </summary>
    public partial class InactiveStatusView : UserControl
    {
        public InactiveStatusView()
        {
            // Loads the XAML tree; named elements stay null until this returns.
            InitializeComponent();
        }
    }
}

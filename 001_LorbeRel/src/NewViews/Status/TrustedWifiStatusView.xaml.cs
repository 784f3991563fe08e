using System.Windows.Controls;

namespace LorbeRel.NewViews.Status
{
    /// <summary>
    /// Interaction logic for TrustedWifiStatusView.xaml
    /// </summary>
    public partial class TrustedWifiStatusView : UserControl
    {
        public TrustedWifiStatusView()
        {
            // Loads the XAML tree; named elements stay null until this returns.
            InitializeComponent();
        }
    }
}

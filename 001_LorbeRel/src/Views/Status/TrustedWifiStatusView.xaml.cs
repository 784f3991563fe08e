/*
 * Code-behind for the trusted Wi-Fi status view; it only loads its XAML markup.
 */
using System.Windows.Controls;


namespace LorbeRel.Views.Status
{
    public partial class TrustedWifiStatusView : UserControl
    {
        public TrustedWifiStatusView()
        {
            InitializeComponent();
        }
    }
}

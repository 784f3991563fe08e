/*
 * WPF user control code-behind with no behaviour beyond loading its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.ThreatProtection
{
    public partial class ThreatProtectionDnsToggleView : UserControl
    {
        public ThreatProtectionDnsToggleView()
        {
            // Named elements from the XAML exist only after this call returns.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a WPF user control defined wholly by its XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.ThreatProtection.StartScreen
{
    public partial class ThreatProtectionInfoBarView : UserControl
    {
        public ThreatProtectionInfoBarView()
        {
            InitializeComponent();
        }
    }
}

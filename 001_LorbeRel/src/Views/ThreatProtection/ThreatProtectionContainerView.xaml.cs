/*
 * Code-behind for a XAML user control; the constructor only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.ThreatProtection
{
    public partial class ThreatProtectionContainerView : UserControl
    {
        public ThreatProtectionContainerView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a XAML user control; the constructor only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.ThreatProtection
{
    public partial class ThreatProtectionActivityListView : UserControl
    {
        public ThreatProtectionActivityListView()
        {
            InitializeComponent();
        }
    }
}

/*
 * WPF user control whose whole interface is declared in XAML; the code only calls
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Wizard
{
    /// <summary>
    /// Interaction logic for ThreatProtectionWizardView.xaml
    /// </summary>
    public partial class ThreatProtectionWizardView : UserControl
    {
        public ThreatProtectionWizardView()
        {
            InitializeComponent();
        }
    }
}

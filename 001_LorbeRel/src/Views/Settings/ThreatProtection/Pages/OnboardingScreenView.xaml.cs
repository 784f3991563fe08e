/*
 * Code-behind for a WPF user control; the constructor just builds its XAML-declared content
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.ThreatProtection.Pages
{
    public partial class OnboardingScreenView : UserControl
    {
        public OnboardingScreenView()
        {
            InitializeComponent();
        }
    }
}

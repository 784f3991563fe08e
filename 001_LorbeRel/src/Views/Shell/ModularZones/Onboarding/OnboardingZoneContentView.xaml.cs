/*
 * Code-behind for the onboarding zone content view; the constructor only loads its XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Shell.ModularZones.Onboarding
{
    /// <summary>
    /// Interaction logic for OnboardingZoneContentView.xaml
    /// </summary>
    public partial class OnboardingZoneContentView : UserControl
    {
        public OnboardingZoneContentView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the old onboarding zone; it only loads XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Shell.ModularZones.OldOnboarding;

public partial class OldOnboardingZoneContentView : UserControl
{
    public OldOnboardingZoneContentView()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind for the auto-connect onboarding feature view; it only loads its XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Onboarding;

public partial class AutoConnectOnboardingFeatureView : UserControl
{
    public AutoConnectOnboardingFeatureView()
    {
        InitializeComponent();
    }
}

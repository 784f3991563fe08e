using System.Windows.Controls;

namespace LorbeRel.NewViews.ThreatProtection.Pages
{
/// <summary>
/// Interaction logic for ThreatProtectionOnboardingView.xaml
/// </summary>
public partial class ThreatProtectionOnboardingView : UserControl
{
/// <summary>
/// Code-behind only loads the XAML; LearnMore names the text button.
/// </summary>
public ThreatProtectionOnboardingView()
{
InitializeComponent();
}
}
}

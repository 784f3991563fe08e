using System.Windows.Controls;

namespace LorbeRel.NewViews.ThreatProtection.BlockableCategoriesSettings
{
/// <summary>
/// Interaction logic for ThreatProtectionSettingsView.xaml
/// </summary>
public partial class ThreatProtectionSettingsView : UserControl
{
/// <summary>
/// Code-behind only loads the XAML; DNSFilteringToggle hosts its toggle.
/// </summary>
public ThreatProtectionSettingsView()
{
InitializeComponent();
}
}
}

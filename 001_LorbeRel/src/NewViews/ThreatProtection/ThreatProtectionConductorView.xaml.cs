using System.Windows.Controls;

namespace LorbeRel.NewViews.ThreatProtection
{
/// <summary>
/// Interaction logic for ThreatProtectionConductorView.xaml
/// </summary>
public partial class ThreatProtectionConductorView : UserControl
{
/// <summary>
/// Code-behind only loads the XAML; ActiveItem hosts the current child screen.
/// </summary>
public ThreatProtectionConductorView()
{
InitializeComponent();
}
}
}

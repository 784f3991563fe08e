using System.Windows.Controls;

namespace LorbeRel.NewViews.ThreatProtection.Pages
{
/// <summary>
/// Interaction logic for ThreatProtectionView.xaml
/// </summary>
public partial class ThreatProtectionView : UserControl
{
/// <summary>
/// Code-behind only loads the XAML; the named parts are bound by name.
/// </summary>
public ThreatProtectionView()
{
InitializeComponent();
}
}
}

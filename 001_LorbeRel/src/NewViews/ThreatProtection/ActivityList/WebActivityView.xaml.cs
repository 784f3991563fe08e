using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.ThreatProtection.ActivityList
{
/// <summary>
/// Interaction logic for WebActivityView.xaml
/// </summary>
public partial class WebActivityView : UserControl
{
/// <summary>
/// Code-behind only loads the XAML for the web activity list.
/// </summary>
public WebActivityView()
{
InitializeComponent();
}
}
}

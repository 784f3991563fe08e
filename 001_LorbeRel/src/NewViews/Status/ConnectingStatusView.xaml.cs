using System.Windows.Controls;

namespace LorbeRel.NewViews.Status
{
/// <summary>
/// Interaction logic for ConnectingStatusView.xaml
/// </summary>
public partial class ConnectingStatusView : UserControl
{
/// <summary>
/// Code-behind only loads the XAML; Cancel names the button.
/// </summary>
public ConnectingStatusView()
{
InitializeComponent();
}
}
}

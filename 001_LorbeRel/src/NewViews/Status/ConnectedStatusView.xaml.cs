using System.Windows.Controls;

namespace LorbeRel.NewViews.Status
{
/// <summary>
/// Interaction logic for ConnectedStatusView.xaml
/// </summary>
public partial class ConnectedStatusView : UserControl
{
/// <summary>
/// Code-behind only loads the XAML; ActiveItem hosts the content.
/// </summary>
public ConnectedStatusView()
{
InitializeComponent();
}
}
}

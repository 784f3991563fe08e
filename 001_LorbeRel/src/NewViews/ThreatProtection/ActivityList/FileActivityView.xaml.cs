using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.ThreatProtection.ActivityList
{
/// <summary>
/// Interaction logic for FileActivityView.xaml
/// </summary>
public partial class FileActivityView : UserControl
{
/// <summary>
/// Code-behind only loads the XAML for the file activity list.
/// </summary>
public FileActivityView()
{
InitializeComponent();
}
}
}

using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Settings;

/// <summary>
/// Interaction logic for AppVersionView.xaml
/// </summary>
public partial class AppVersionView : UserControl
{
}

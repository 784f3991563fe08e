/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings;

public partial class AppVersionInfoView : UserControl
{
    public AppVersionInfoView() => InitializeComponent();
}

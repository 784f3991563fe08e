/*
 * Code-behind for a settings view; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Settings;

public partial class OtherAppsSettingsView : UserControl
{
	public OtherAppsSettingsView()
	{
		InitializeComponent();
	}
}

/*
 * Code-behind for a settings view; its constructor only loads the XAML.
 */
using System.Windows.Controls;
namespace LorbeRel.NewViews.Settings;
public partial class SettingsTabView : UserControl
{
	public SettingsTabView()
	{
		InitializeComponent();
	}
}

/*
 * Code-behind for the settings view; the constructor only loads its XAML markup.
 */
#nullable enable
using System.Windows.Controls;

namespace LorbeRel.Views.Settings;

public partial class SettingsView : UserControl
{
    public SettingsView()
    {
        InitializeComponent();
    }
}

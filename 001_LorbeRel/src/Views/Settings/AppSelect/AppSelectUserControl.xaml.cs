/*
 * Code-behind whose constructor only loads this control's XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.AppSelect;

public partial class AppSelectUserControl : UserControl
{
    public AppSelectUserControl()
    {
        InitializeComponent();
    }
}

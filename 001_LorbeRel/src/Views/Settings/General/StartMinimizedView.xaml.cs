/*
 * Code-behind that only builds the control's XAML-defined content on construction.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.General;

public partial class StartMinimizedView : UserControl
{
    public StartMinimizedView()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind of the app reset panel; it only loads the XAML.
 */
using System.Windows.Controls;
namespace LorbeRel.DiagnosticsTool.Views;
public partial class AppResetView : UserControl
{
    public AppResetView()
    {
        InitializeComponent();
    }
}

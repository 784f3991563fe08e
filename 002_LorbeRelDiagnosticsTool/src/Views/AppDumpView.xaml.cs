/*
 * Code-behind of the app dump panel; it only loads the XAML.
 */
using System.Windows.Controls;
namespace LorbeRel.DiagnosticsTool.Views;
public partial class AppDumpView : UserControl
{
    public AppDumpView()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind of the log panel; it only loads the XAML.
 */
using System.Windows.Controls;
namespace LorbeRel.DiagnosticsTool.Views;
public partial class LogView : UserControl
{
    public LogView()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind for the diagnostics panel; loads its XAML layout through InitializeComponent.
 */
using System.Windows.Controls;
namespace LorbeRel.DiagnosticsTool.Views;
public partial class DiagnosticsView : UserControl
{
    public DiagnosticsView()
    {
        InitializeComponent();
    }
}

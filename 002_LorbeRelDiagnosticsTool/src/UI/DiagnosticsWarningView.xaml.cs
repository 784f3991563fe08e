/*
 * Code-behind of the diagnostics warning window; it only loads the XAML.
 */
using System.Windows;

namespace LorbeRel.DiagnosticsTool.UI
{
    public partial class DiagnosticsWarningView : Window
    {
        public DiagnosticsWarningView()
        {
            InitializeComponent();
        }
    }
}

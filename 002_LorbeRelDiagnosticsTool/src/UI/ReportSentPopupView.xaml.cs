/*
 * Code-behind of the report-sent popup window; it only loads the XAML.
 */
using System.Windows;

namespace LorbeRel.DiagnosticsTool.UI
{
    public partial class ReportSentPopupView : Window
    {
        public ReportSentPopupView()
        {
            InitializeComponent();
        }
    }
}

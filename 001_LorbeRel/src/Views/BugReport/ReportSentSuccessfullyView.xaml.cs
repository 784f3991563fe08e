/*
 * Code-behind that only loads the report-sent confirmation XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.BugReport;

public partial class ReportSentSuccessfullyView : UserControl
{
    public ReportSentSuccessfullyView()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind that only loads the bug report form's XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.BugReport;

public partial class BugReportFormView : UserControl
{
    public BugReportFormView()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind for the bug report form; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.UserFeedback.Form.Modal;

public partial class BugReportView : UserControl
{
    public BugReportView()
    {
        InitializeComponent();
    }
}

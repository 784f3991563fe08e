/*
 * Code-behind that only loads the warning view's XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.BugReport;

public partial class AlreadySentWarningView : UserControl
{
    public AlreadySentWarningView()
    {
        InitializeComponent();
    }
}

/*
 * Popup window whose constructor loads its XAML and sets the application's main window as owner.
 */
using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.Views.BugReport;

public partial class BugReportContainerView : PopupWindow
{
    public BugReportContainerView()
    {
        InitializeComponent();
        Owner = System.Windows.Application.Current.MainWindow;
    }
}

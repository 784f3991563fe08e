using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.NewViews.ThreatProtection.Files
{
/// <summary>
/// Interaction logic for FileDetailsPopupView.xaml
/// </summary>
public partial class FileDetailsPopupView : PopupWindow
{
/// <summary>
/// Code-behind only loads the XAML for this popup window of file details.
/// </summary>
public FileDetailsPopupView()
{
InitializeComponent();
}
}
}

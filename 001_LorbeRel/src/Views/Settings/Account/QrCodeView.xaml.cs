namespace LorbeRel.Views.Settings.Account;

using Melranex.UI.Controls.Controls.Window.PopupWindow;

/// <summary>
/// Represents subscription QR code view.
/// </summary>
public partial class QrCodeView : PopupWindow
{
    /// <summary>
    /// Initializes a new instance of the <see cref="QrCodeView"/> class.
    /// </summary>
    public QrCodeView()
    {
        // Loads this popup's XAML. It must run before the window is shown.
        this.InitializeComponent();
    }
}

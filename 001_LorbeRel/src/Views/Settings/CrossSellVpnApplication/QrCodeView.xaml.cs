/*
 * Popup window code-behind for the QR code view; the constructor only loads its XAML markup.
 */
using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.Views.Settings.CrossSellVpnApplication;

public partial class QrCodeView : PopupWindow
{
    public QrCodeView()
    {
        InitializeComponent();
    }
}

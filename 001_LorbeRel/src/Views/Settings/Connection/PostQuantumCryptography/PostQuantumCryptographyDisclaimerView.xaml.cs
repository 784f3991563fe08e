/*
 * Code-behind for the post-quantum cryptography disclaimer view, which only loads its XAML markup.
 */
using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.Views.Settings.Connection.PostQuantumCryptography;

public partial class PostQuantumCryptographyDisclaimerView
{
    public PostQuantumCryptographyDisclaimerView()
    {
        InitializeComponent();
    }
}

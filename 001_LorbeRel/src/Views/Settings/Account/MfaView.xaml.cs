namespace LorbeRel.Views.Settings.Account;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Represents account settings view that is displayed when user wants to enable mfa.
/// </summary>
public partial class MfaView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MfaView"/> class.
    /// </summary>
    public MfaView()
    {
        // Builds the view from its XAML. Named elements are unavailable before this call returns.
        this.InitializeComponent();
    }
}

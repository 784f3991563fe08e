namespace LorbeRel.Views.Settings.Account;

using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

/// <summary>
/// Represents account settings view that is displayed when user logs out, deactivates or deletes account.
/// </summary>
public partial class UserActionView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UserActionView"/> class.
    /// </summary>
    public UserActionView()
    {
        // Builds this view from XAML. Any named element is null until this call has finished
        // running.
        this.InitializeComponent();
    }
}

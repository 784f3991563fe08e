namespace LorbeRel.Views.Settings.Account;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Represents account settings view that is displayed when user wants to terminate or reactivate subscription.
/// </summary>
public partial class SubscriptionActionView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SubscriptionActionView"/> class.
    /// </summary>
    public SubscriptionActionView()
    {
        // Loads the XAML for this view. Named elements stay null until this call has completed.
        this.InitializeComponent();
    }
}

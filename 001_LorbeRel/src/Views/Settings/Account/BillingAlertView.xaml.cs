namespace LorbeRel.Views.Settings.Account;

using System.Windows.Controls;

/// <summary>
/// Represents billing alert view.
/// </summary>
public partial class BillingAlertView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BillingAlertView"/> class.
    /// </summary>
    public BillingAlertView()
    {
        // Builds the alert's visual tree from XAML. Named elements are null before this.
        this.InitializeComponent();
    }
}

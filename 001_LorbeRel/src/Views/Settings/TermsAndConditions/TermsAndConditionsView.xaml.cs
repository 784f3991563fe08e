namespace LorbeRel.Views.Settings.TermsAndConditions;

using System.Windows.Controls;

/// <summary>
/// Represents Settings Terms And Conditions page view.
/// </summary>
public partial class TermsAndConditionsView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TermsAndConditionsView"/> class.
    /// </summary>
    public TermsAndConditionsView()
    {
        // Loads the page's XAML. Named elements stay null until this has run.
        this.InitializeComponent();
    }
}

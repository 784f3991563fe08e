namespace LorbeRel.Views.Servers.Recents;

using System.Windows.Controls;

/// <summary>
/// Represents recents server page view.
/// </summary>
public partial class RecentsView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RecentsView"/> class.
    /// </summary>
    public RecentsView()
    {
        // Loads the page's XAML, including its item templates.
        this.InitializeComponent();
    }
}

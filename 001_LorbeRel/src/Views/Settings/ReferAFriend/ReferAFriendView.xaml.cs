namespace LorbeRel.Views.Settings.ReferAFriend;

using System.Windows.Controls;

/// <summary>
/// Represents settings refer-a-friend page view.
/// </summary>
public partial class ReferAFriendView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ReferAFriendView"/> class.
    /// </summary>
    public ReferAFriendView()
    {
        // Loads the XAML markup. Named elements are unset until this call completes.
        this.InitializeComponent();
    }
}

// Stands in for the maker's UI controls library (Melranex.UI.Controls.Theming): the app's colour themes.
namespace Melranex.UI.Controls.Theming
{
    public enum Theme
    {
        Light,
        Dark
    }
}

// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes): keeps the app's current theme and runs the views' theme handlers when it changes.
using Melranex.UI.Controls.Markup;
using Melranex.UI.Controls.Theming;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes
{
    public class ThemeChangedListener
    {
        private static Theme _currentTheme = Theme.Light;

        public static Theme CurrentTheme
        {
            get => _currentTheme;
            set
            {
                if (_currentTheme != value)
                {
                    _currentTheme = value;
                    _ = ThemeChangedManager.RaiseAsync(value);
                }
            }
        }
    }
}

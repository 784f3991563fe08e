// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.MarkupExtensions): holds a resource's light and dark values; Value follows the current theme.
using System.ComponentModel;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes;
using Melranex.UI.Controls.Theming;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.MarkupExtensions
{
    public class ThemedResourceData : INotifyPropertyChanged
    {
        private readonly object _lightValue;
        private readonly object _darkValue;

        public ThemedResourceData(object lightValue, object darkValue)
        {
            _lightValue = lightValue;
            _darkValue = darkValue;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public object Value => ThemeChangedListener.CurrentTheme == Theme.Dark ? _darkValue : _lightValue;

        public void RefreshValue() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));

        public Task OnThemeChanged(Theme theme)
        {
            RefreshValue();
            return Task.CompletedTask;
        }
    }
}

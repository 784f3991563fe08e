// Stands in for the maker's UI controls library (Melranex.UI.Controls): a popup that stays with its window instead of over every window.
using System.Windows.Controls.Primitives;

namespace Melranex.UI.Controls.Extensions
{
    public class NonTopmostPopup : Popup
    {
        public NonTopmostPopup()
        {
            AllowsTransparency = true;
        }
    }
}

// Stands in for the maker's UI controls library (Melranex.UI.Controls): country flag icons.
namespace Melranex.UI.Controls.Controls.Icons
{
    public enum FlagIconType
    {
        None
    }
}

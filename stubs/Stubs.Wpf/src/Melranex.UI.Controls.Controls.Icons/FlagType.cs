// Stands in for the maker's UI controls library (Melranex.UI.Controls): country flags; each value's Description is its country code.
namespace Melranex.UI.Controls.Controls.Icons
{
    public enum FlagType
    {
        None
    }
}

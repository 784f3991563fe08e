// Stands in for the maker's UI controls library (Melranex.UI.Controls): where a screen reader says an element's custom type name.
namespace Melranex.UI.Controls.Controls.Accessibility
{
    public enum NarratedTypePosition
    {
        AfterName,
        BeforeName
    }
}

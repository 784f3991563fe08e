// Stands in for the maker's UI controls library (Melranex.UI.Controls): the visual states of badges and icons.
namespace Melranex.UI.Controls.Controls
{
    public enum State
    {
        None,
        Default,
        Active,
        Inactive,
        Neutral,
        InfoNeutral,
        Success,
        SuccessNeutral,
        Warning
    }
}

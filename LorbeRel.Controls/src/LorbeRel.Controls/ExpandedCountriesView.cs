// The LorbeRel controls library (LorbeRel.Controls assembly): the host of the expanded country list of the side panel (plain content control).
using System.Windows.Controls;

namespace LorbeRel.Controls
{
    public class ExpandedCountriesView : ContentControl
    {
    }
}

// Stands in for the maker's older UI library (Nord.UI.Controls): an on/off switch (plain WPF toggle button).
using System.Windows.Controls.Primitives;

namespace Nord.UI.Controls.Controls.Checkbox
{
    public class ToggleSwitch : ToggleButton
    {
    }
}

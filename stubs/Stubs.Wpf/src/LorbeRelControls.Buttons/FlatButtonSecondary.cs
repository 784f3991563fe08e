// Stands in for the LorbeRel controls library (LorbeRelControls): a flat button style (plain WPF button here).
using System.Windows.Controls;

namespace LorbeRelControls.Buttons
{
    public class FlatButtonSecondary : Button
    {
    }
}

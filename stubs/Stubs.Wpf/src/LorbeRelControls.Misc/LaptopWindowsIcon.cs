// Stands in for the LorbeRel controls library (LorbeRelControls): a vector icon (blank placeholder).
using System.Windows;

namespace LorbeRelControls.Misc
{
    public class LaptopWindowsIcon : FrameworkElement
    {
    }
}

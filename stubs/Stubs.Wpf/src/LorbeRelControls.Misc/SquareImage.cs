// Stands in for the LorbeRel controls library (LorbeRelControls): a square image (flag).
using System.Windows.Controls;

namespace LorbeRelControls.Misc
{
    public class SquareImage : Image
    {
    }
}

// Stands in for the LorbeRel controls library (LorbeRelControls): a flat window owned by the main window.
using Melranex.UI.Controls.Controls.Window;

namespace LorbeRelControls.Windows
{
    public class FlatWindow : MelranexWindow
    {
    }
}

// Stands in for the LorbeRel controls library (LorbeRelControls): a modal child window centred on the main window.
using Melranex.UI.Controls.Controls.Window;

namespace LorbeRelControls.Windows
{
    public class ChildWindow : MelranexWindow
    {
    }
}

// Stands in for the LorbeRel controls library (LorbeRelControls): the window shown when no browser could be opened.
using Melranex.UI.Controls.Controls.Window;

namespace LorbeRelControls.Windows
{
    public class BrowserOpenFailureWindow : MelranexWindow
    {
    }
}

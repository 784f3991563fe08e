// Stands in for the LorbeRel controls library (LorbeRelControls): its generic automation peer, the same as the Melranex one.
using System.Windows;

namespace LorbeRelControls.UIAutomation
{
    public class GenericAutomationPeer : Melranex.UI.Controls.Controls.Accessibility.GenericAutomationPeer
    {
        public GenericAutomationPeer(UIElement owner)
            : base(owner)
        {
        }
    }
}

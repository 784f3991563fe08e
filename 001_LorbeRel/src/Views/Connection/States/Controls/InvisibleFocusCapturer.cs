/*
 * Provides a Button subclass whose UI Automation peer reports the Text control type, so automation
 * clients see it as text. Because it is a Button, FocusKeeper can pick it as a focus target when
 * it is flagged with CaptureFocus.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Melranex.UI.Controls.Controls.Accessibility;

namespace LorbeRel.Views.Connection.States.Controls
{
    internal class InvisibleFocusCapturer : Button
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new InvisibleFocusCapturerAutomationPeer(this);
        }
    }

    internal class InvisibleFocusCapturerAutomationPeer : GenericAutomationPeer
    {
        public InvisibleFocusCapturerAutomationPeer(UIElement owner)
            : base(owner)
        {
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Text;
        }
    }
}

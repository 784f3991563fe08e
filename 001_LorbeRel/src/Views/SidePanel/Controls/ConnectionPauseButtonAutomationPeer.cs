/*
 * Supplies an automation peer that reports its owner to accessibility tools as a button, not a
 * combo box.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using Melranex.UI.Controls.Controls.Accessibility;

namespace LorbeRel.Views.SidePanel.Controls;

internal class ConnectionPauseButtonAutomationPeer(UIElement owner) : GenericAutomationPeer(owner)
{
    protected override AutomationControlType GetAutomationControlTypeCore() =>
        AutomationControlType.Button;
}

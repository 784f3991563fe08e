/*
 * Makes UI Automation report the tray popup view as a window rather than as a plain user control.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using LorbeRel.NewViews.Tray;

namespace LorbeRel.Views.Tray;

public class TrayPopupViewAutomationPeer(TrayPopupView owner) : UserControlAutomationPeer(owner)
{
    protected override AutomationControlType GetAutomationControlTypeCore() =>
        AutomationControlType.Window;
}

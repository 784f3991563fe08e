/*
 * Popup window whose only change is to give WPF an OnboardingPopupAutomationPeer, which supplies
 * its accessible name and control type.
 */
using System.Windows.Automation.Peers;
using Melranex.UI.Controls.Controls.Window.PopupWindow;
using LorbeRel.Views.Onboarding.Accessibility;

namespace LorbeRel.Views.Onboarding.Controls;

public class OnboardingPopupWindow : PopupWindow
{
    protected override AutomationPeer OnCreateAutomationPeer()
    {
        return new OnboardingPopupAutomationPeer(this);
    }
}

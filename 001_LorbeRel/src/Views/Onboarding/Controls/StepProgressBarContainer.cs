/*
 * ItemsControl holding the step bars; its automation peer keeps the container itself out of the
 * content and control views.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using LorbeRel.Views.Onboarding.Accessibility;

namespace LorbeRel.Views.Onboarding.Controls;

public class StepProgressBarContainer : ItemsControl
{
    protected override AutomationPeer OnCreateAutomationPeer()
    {
        return new StepProgressBarContainerAutomationPeer(this);
    }
}

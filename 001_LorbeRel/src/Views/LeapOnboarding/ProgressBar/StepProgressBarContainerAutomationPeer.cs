/*
 * Reports the owner as neither a content nor a control element, so automation clients' content and
 * control views skip it.
 */
using System.Windows;
using System.Windows.Automation.Peers;

namespace LorbeRel.Views.LeapOnboarding.ProgressBar;

public class StepProgressBarContainerAutomationPeer(FrameworkElement owner) : FrameworkElementAutomationPeer(owner)
{
    protected override bool IsContentElementCore()
    {
        return false;
    }

    protected override bool IsControlElementCore()
    {
        return false;
    }
}

/*
 * Automation peer that keeps the step progress bar container out of both the content and control
 * views of the UI Automation tree, so screen readers skip it as an element of its own.
 */
using System.Windows;
using System.Windows.Automation.Peers;

namespace LorbeRel.Views.Onboarding.Accessibility;

public class StepProgressBarContainerAutomationPeer : FrameworkElementAutomationPeer
{
    public StepProgressBarContainerAutomationPeer(FrameworkElement owner)
        : base(owner)
    {
    }

    protected override bool IsContentElementCore()
    {
        return false;
    }

    protected override bool IsControlElementCore()
    {
        return false;
    }
}

/*
 * Automation peer for the step progress bar that reports a custom localized control type when one
 * is set on the element.
 */
using System.Windows.Automation.Peers;
using Melranex.UI.Controls.Controls.Accessibility;
using LorbeRel.Views.Onboarding.Controls;

namespace LorbeRel.Views.Onboarding.Accessibility;

public class StepProgressBarAutomationPeer : FrameworkElementAutomationPeer
{
    public StepProgressBarAutomationPeer(StepProgressBar owner)
        : base(owner)
    {
    }

    protected override string GetLocalizedControlTypeCore()
    {
        // Falls back to the base peer's control type string when no custom name is attached.
        return ExtendedAutomationProperties.GetCustomLocalizedTypeNameWithFallback(Owner, base.GetLocalizedControlTypeCore());
    }
}

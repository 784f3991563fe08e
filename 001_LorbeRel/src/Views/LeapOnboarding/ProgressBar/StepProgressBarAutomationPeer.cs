/*
 * Automation peer for the step progress bar: its localized control type comes from the owner's
 * custom localized type name, falling back to the base type.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using Melranex.UI.Controls.Controls.Accessibility;

namespace LorbeRel.Views.LeapOnboarding.ProgressBar;

public class StepProgressBarAutomationPeer(StepProgressBar owner) : FrameworkElementAutomationPeer(owner)
{
    protected override string GetLocalizedControlTypeCore()
    {
        return ExtendedAutomationProperties.GetCustomLocalizedTypeNameWithFallback(Owner, base.GetLocalizedControlTypeCore());
    }
}

/*
 * Progress bar from the shared controls library that swaps in StepProgressBarAutomationPeer so
 * assistive tools read its custom type name.
 */
using System.Windows.Automation.Peers;
using LorbeRel.Views.Onboarding.Accessibility;
using ProgressBar = Melranex.UI.Controls.Controls.Progress.ProgressBar;

namespace LorbeRel.Views.Onboarding.Controls;

public class StepProgressBar : ProgressBar
{
    protected override AutomationPeer OnCreateAutomationPeer()
    {
        return new StepProgressBarAutomationPeer(this);
    }
}

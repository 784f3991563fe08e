/*
 * Progress bar that reports itself to UI Automation through StepProgressBarAutomationPeer.
 */
using System.Windows.Automation.Peers;

namespace LorbeRel.Views.LeapOnboarding.ProgressBar;

public class StepProgressBar : Melranex.UI.Controls.Controls.Progress.ProgressBar
{
    protected override AutomationPeer OnCreateAutomationPeer()
    {
        return new StepProgressBarAutomationPeer(this);
    }
}

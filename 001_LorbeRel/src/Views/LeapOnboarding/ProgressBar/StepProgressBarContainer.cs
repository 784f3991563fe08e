/*
 * Items control for step bars whose automation peer hides the container itself from the automation
 * tree.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace LorbeRel.Views.LeapOnboarding.ProgressBar;

public class StepProgressBarContainer : ItemsControl
{
    protected override AutomationPeer OnCreateAutomationPeer()
    {
        return new StepProgressBarContainerAutomationPeer(this);
    }
}

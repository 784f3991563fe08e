/*
 * Supplies UI Automation text for the onboarding popup window. A custom localized type name is
 * announced either before the window's name or in the usual control type slot. The choice depends
 * on the position attached to the window.
 */
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using Melranex.UI.Controls.Controls.Accessibility;
using LorbeRel.Views.Onboarding.Controls;

namespace LorbeRel.Views.Onboarding.Accessibility;

public class OnboardingPopupAutomationPeer : WindowAutomationPeer
{
    public OnboardingPopupAutomationPeer(OnboardingPopupWindow owner)
        : base(owner)
    {
    }

    protected override string GetNameCore()
    {
        // In the BeforeName case the type is folded into the name itself, e.g. type "Step" and
        // name "Welcome" are read as "Step, Welcome".
        return ExtendedAutomationProperties.GetCustomLocalizedTypePosition(Owner) != NarratedTypePosition.BeforeName
            ? base.GetNameCore()
            : $"{ExtendedAutomationProperties.GetCustomLocalizedTypeName(Owner)}, {AutomationProperties.GetName(Owner)}";
    }

    protected override string GetLocalizedControlTypeCore()
    {
        // Empty in the BeforeName case because the name already carries the type; otherwise the
        // custom type name, or the base peer's string if none is set.
        return ExtendedAutomationProperties.GetCustomLocalizedTypePosition(Owner) == NarratedTypePosition.BeforeName
            ? string.Empty
            : ExtendedAutomationProperties.GetCustomLocalizedTypeNameWithFallback(
                Owner,
                base.GetLocalizedControlTypeCore());
    }
}

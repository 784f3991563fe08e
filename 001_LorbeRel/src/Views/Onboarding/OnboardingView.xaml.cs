/*
 * Onboarding popup window; all of its behavior comes from OnboardingPopupWindow.
 */
using LorbeRel.Views.Onboarding.Controls;

namespace LorbeRel.Views.Onboarding;

public class OnboardingView : OnboardingPopupWindow
{
}

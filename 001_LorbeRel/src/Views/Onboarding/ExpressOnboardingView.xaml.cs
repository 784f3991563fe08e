/*
 * Code-behind part of a partial view class whose constructor is empty.
 */
using System.Windows;

namespace LorbeRel.Views.Onboarding;

public partial class ExpressOnboardingView
{
    public ExpressOnboardingView()
    {
    }
}

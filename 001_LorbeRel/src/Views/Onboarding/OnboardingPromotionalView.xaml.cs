using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.Views.Onboarding;

public partial class OnboardingPromotionalView : PopupWindow
{
}

/*
 * Popup window whose constructor only loads the content its markup declares.
 */
using Melranex.UI.Controls.Controls.Window.PopupWindow;

namespace LorbeRel.Views.Onboarding;

public partial class ExpressOnboardingFinishedView : PopupWindow
{
    public ExpressOnboardingFinishedView()
    {
        InitializeComponent();
    }
}

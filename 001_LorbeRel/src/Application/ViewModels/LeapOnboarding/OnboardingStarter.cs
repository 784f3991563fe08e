using Caliburn.Micro;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Application.ViewModels.LeapOnboarding;

/// <summary>
/// A new user (onboarding never shown) goes through the onboarding flow once, in its own window, unless the launch
/// asks to skip it; the flow is marked shown before it opens, so a later launch does not show it again.
/// </summary>
public class OnboardingStarter : IOnInvokeWithArgs
{
    private readonly IAppSettingsManager _appSettingsManager;
    private readonly IWindowManager _windowManager;
    private readonly Func<MainViewModel> _onboarding;

    public OnboardingStarter(IAppSettingsManager appSettingsManager, IWindowManager windowManager, Func<MainViewModel> onboarding)
    {
        _appSettingsManager = appSettingsManager;
        _windowManager = windowManager;
        _onboarding = onboarding;
    }

    public Task OnInvoke(IStartupArgumentsAccessor startupArgumentsAccessor)
    {
        if (startupArgumentsAccessor.Arguments.SkipOnboarding || _appSettingsManager.Get().IsOnboardingShown)
        {
            return Task.CompletedTask;
        }

        _appSettingsManager.Save(settings => settings.IsOnboardingShown = true);
        return _windowManager.ShowWindowAsync(_onboarding());
    }
}

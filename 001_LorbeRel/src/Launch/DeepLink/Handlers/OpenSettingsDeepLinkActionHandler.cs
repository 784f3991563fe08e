/*
 * Turns settings deep-link actions into an OpenSettings message published through the event
 * facade. CanHandle only checks the action against a fixed table of names, while Handle first
 * checks an optional per-action feature toggle, then looks up the settings section and publishes.
 * Several names map to one section, so the action string itself also travels in the message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Core.Messages.Settings;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Core.Interfaces;

namespace LorbeRel.Launch.DeepLink.Handlers;

/// <summary>
/// Implementation of <see cref="IDeepLinkActionHandler"/> to handle opening settings from deep link
/// Settings are resolvable by <see cref="SettingType"/> and deep link's action parameter
/// </summary>
public class OpenSettingsDeepLinkActionHandler : IDeepLinkActionHandler
{
    private readonly IEventFacade _eventFacade;

    /// <summary>
    /// Keys must match exactly, since the default Dictionary comparer is case-sensitive: "Settings"
    /// is not handled.
    /// </summary>
    private readonly IDictionary<string, SettingType> _actionViewModelPairs = new Dictionary<string, SettingType>
    {
        { "settings", SettingType.SECTION_GENERAL },
        { "generalsettings", SettingType.SECTION_GENERAL },
        { "killswitchsettings", SettingType.SECTION_KILLSWITCH },
        { "splittunnelingsettings", SettingType.SECTION_SPLIT_TUNNELING },
        { "accountsettings", SettingType.SECTION_ACCOUNT },
        { "referralssettings", SettingType.SECTION_REFERRALS },
        { "dnssettings", SettingType.SECTION_FUNCTIONALITY },
        { "selectprotocol", SettingType.SECTION_FUNCTIONALITY },
        { "autoconnect", SettingType.SECTION_FUNCTIONALITY },
        { "autoconnectsettings", SettingType.SECTION_FUNCTIONALITY }
    };

    /// <summary>
    /// Actions listed here open only when their toggle resolves to true; absent actions need no
    /// check.
    /// </summary>
    private readonly IDictionary<string, Func<Task<bool>>> _featureToggledActions =
        new Dictionary<string, Func<Task<bool>>>();

    public bool FocusMainWindow => true;

    public bool RequireLogin => true;

    public OpenSettingsDeepLinkActionHandler(IEventFacade eventFacade, IFeatureConfigFacade featureConfigFacade)
    {
        _eventFacade = eventFacade;
        _featureToggledActions["referralssettings"] = () => featureConfigFacade.IsReferAFriendEnabled();
    }

    public bool CanHandle(DeepLinkAction deepLinkAction)
    {
        return _actionViewModelPairs.TryGetValue(deepLinkAction.Action, out _);
    }

    public async Task Handle(DeepLinkAction deepLinkAction)
    {
        // A disabled toggle makes Handle return without publishing, e.g. "referralssettings" while
        // refer-a-friend is off.
        if (!await IsFeatureToggleEnabled(deepLinkAction.Action))
        {
            return;
        }

        // Reached only when Handle is called for an action that CanHandle would have rejected.
        if (!_actionViewModelPairs.TryGetValue(deepLinkAction.Action, out var settingType))
        {
            throw new ArgumentException($"Invalid deep link {deepLinkAction}");
        }

        var openSettingsMessage = new OpenSettings(settingType, deepLinkAction.Action);
        await _eventFacade.PublishAsync(openSettingsMessage);
    }

    private async Task<bool> IsFeatureToggleEnabled(string action)
    {
        return !_featureToggledActions.TryGetValue(action, out var featureToggledAction)
               || await featureToggledAction();
    }
}

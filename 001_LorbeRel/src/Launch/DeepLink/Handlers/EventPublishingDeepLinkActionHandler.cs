/*
 * Routes several unrelated deep-link actions through one lookup table built in the constructor, in
 * which each action name maps to a delegate that publishes events or navigates. CanHandle and
 * Handle both read that table, so one new entry makes an action both recognized and handled. The
 * meshnet invitation path reads the email and token parameters. It then either shows the invite
 * modal at once or defers it until meshnet turns on.
 */
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.Meshnet;
using LorbeRel.Core.Messages.EvriLix;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Core.Models.Notifications;
using LorbeRel.Core.Enums;
using BrareVan.LorbeRel.Vpn.Contracts.Messages.DedicatedIp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorbeRel.Launch.DeepLink.Handlers;

public class EventPublishingDeepLinkActionHandler : IDeepLinkActionHandler
{
    private const string EmailParamKey = "email";
    private const string TokenParamKey = "token";

    private readonly IDictionary<string, Func<DeepLinkAction, Task>> _actions;
    private readonly IAppSettingsManager _appSettingsManager;

    public bool FocusMainWindow { get; } = true;
    public bool RequireLogin { get; } = true;

    public EventPublishingDeepLinkActionHandler(
        IEventFacade eventFacade,
        INavigationService navigationService,
        IAppSettingsManager appSettingsManager)
    {
        _appSettingsManager = appSettingsManager;

        // The lambdas capture the constructor's eventFacade and navigationService arguments
        // directly, which is why only the settings manager is kept in a field. Keys are matched
        // case-sensitively because the dictionary uses the default string comparer.
        _actions = new Dictionary<string, Func<DeepLinkAction, Task>>
        {
            ["meshnet_accept_invitation"] = deepLinkAction => HandleMeshnetAcceptInvitation(eventFacade, deepLinkAction),
            ["breachscannersettings"] = _ => HandleDarkWebMonitorDeeplink(navigationService),
            ["evrilix"] = _ => eventFacade.PublishAsync(new DisplayEvriLixTab()),
            ["dedicatedipfromnotificationbuy"] = _ => DedicatedIpFromNotificationBuy(eventFacade),
            ["dedicatedipfromnotificationclose"] = _ => DedicatedIpFromNotificationClose(eventFacade)
        };
    }

    public bool CanHandle(DeepLinkAction deepLinkAction)
    {
        return _actions.ContainsKey(deepLinkAction.Action);
    }

    public async Task Handle(DeepLinkAction deepLinkAction)
    {
        // TryGetValue makes an unknown action a no-op instead of a KeyNotFoundException when a
        // caller skips CanHandle.
        if (_actions.TryGetValue(deepLinkAction.Action, out var action))
        {
            await action(deepLinkAction);
        }
    }

    private static Task DedicatedIpFromNotificationBuy(IEventFacade eventFacade)
    {
        eventFacade.PublishAndForget(new DedicatedIpBuyButtonClicked());
        eventFacade.PublishAndForget(
            new AnalyticsEvent(UIAnalyticItemType.NativeButton, "choose_plan", "dip_upsell_notification"));

        return Task.CompletedTask;
    }

    private static Task DedicatedIpFromNotificationClose(IEventFacade eventFacade)
    {
        // The task from PublishAsync is discarded rather than awaited, so this returns a completed
        // task without waiting for the analytics event.
        eventFacade.PublishAsync(
            new AnalyticsEvent(UIAnalyticItemType.NativeButton, "close", "dip_upsell_notification"));

        return Task.CompletedTask;
    }

    private static async Task HandleDarkWebMonitorDeeplink(INavigationService navigationService)
    {
        await navigationService.NavigateTo(NavigationUri.FromPartialUri("darkWebMonitor"));
    }

    private async Task HandleMeshnetAcceptInvitation(IEventFacade eventFacade, DeepLinkAction deepLinkAction)
    {
        var email = deepLinkAction.GetParam(EmailParamKey);
        var token = deepLinkAction.GetParam(TokenParamKey);

        // With meshnet already enabled the modal is shown at once. Otherwise the modal is
        // registered for publishing after a MeshnetStateEvent whose State is On. Only then is the
        // meshnet main window shown, so the deferred publish is in place before the window
        // appears.
        if (_appSettingsManager.Get().IsMeshnetEnabled)
        {
            await eventFacade.PublishAsync(new ShowMeshnetAcceptInviteModal(email, token));
        }
        else
        {
            await eventFacade.PublishAfter<MeshnetStateEvent, ShowMeshnetAcceptInviteModal>(
                t => t.State == MeshnetState.On,
                new ShowMeshnetAcceptInviteModal(email, token));
            await eventFacade.PublishAsync(new ShowMeshnetMainWindow());
        }
    }
}

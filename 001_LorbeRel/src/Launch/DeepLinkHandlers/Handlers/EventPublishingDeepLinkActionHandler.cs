/*
 * Dispatches deep links by their Action string through a dictionary built once in the constructor.
 * Two dedicated IP upsell notification actions, buy and close, each map to a static method that
 * publishes events through the event facade. Any other action is ignored without logging. Neither
 * handler reads the deep link or the cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Core.Enums;
using LorbeRel.Core.Models.Notifications;
using BrareVan.LorbeRel.Vpn.Contracts.Messages.DedicatedIp;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;

namespace LorbeRel.Launch.DeepLinkHandlers.Handlers
{
    // The shell's deep link types; LorbeRel.Launch's own IDeepLinkHandler and namespace DeepLink would hide them.
    using DeepLink = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLink;
    using IDeepLinkHandler = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.IDeepLinkHandler;
    public class EventPublishingDeepLinkActionHandler : IDeepLinkHandler
    {
        public EventPublishingDeepLinkActionHandler(IEventFacade eventFacade)
        {
            // Keys use the default case-sensitive comparer, so Action must match these lowercase
            // strings exactly. Each lambda captures the constructor's eventFacade instead of a
            // field.
            _actions = new Dictionary<string, Func<DeepLink, Task>>
            {
                ["dedicatedipfromnotificationbuy"] = _ => DedicatedIpFromNotificationBuy(eventFacade),
                ["dedicatedipfromnotificationclose"] = _ => DedicatedIpFromNotificationClose(eventFacade),
            };
        }

        public async Task Process(DeepLink deepLinkAction, CancellationToken ct)
        {
            // An action with no entry falls through, and Process completes without doing anything.
            if (_actions.TryGetValue(deepLinkAction.Action, out var action))
            {
                // Both registered actions return already completed tasks, so this await never
                // waits on the events they publish.
                await action(deepLinkAction);
            }
        }

        /// <summary>
        /// Publishes the buy click and an analytics click labelled choose_plan for the upsell
        /// notification, neither awaited, then returns a completed task.
        /// </summary>
        private static Task DedicatedIpFromNotificationBuy(IEventFacade eventFacade)
        {
            eventFacade.PublishAndForget(new DedicatedIpBuyButtonClicked());
            eventFacade.PublishAndForget(new AnalyticsEvent(UIAnalyticItemType.Click, "choose_plan", "dip_upsell_notification"));

            return Task.CompletedTask;
        }

        private static Task DedicatedIpFromNotificationClose(IEventFacade eventFacade)
        {
            eventFacade.PublishAsync(new AnalyticsEvent(UIAnalyticItemType.Click, "close", "dip_upsell_notification"));

            return Task.CompletedTask;
        }

        private readonly IDictionary<string, Func<DeepLink, Task>> _actions;
    }
}

using LorbeRel.Core.Common;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Models.ToastNotifications.Notifications;
using LorbeRel.Shared;
using Microsoft.Toolkit.Uwp.Notifications;

namespace LorbeRel.Launch.Handlers;

/// <summary>
/// A click on a toast launches the app with "lorberel-notification:" and the toast's arguments (ToastNotifierAdapter);
/// this launch's or a forwarded launch's arguments are parsed and handed to the listener whose action they name.
/// </summary>
public class NotificationInteractionHandler : IOnInvokeWithArgs
{
    private static readonly string Prefix = Consts.NotificationCenterProtocolAction + ":";
    private readonly IEnumerable<IListenNotificationInteracted> _listeners;

    public NotificationInteractionHandler(IEnumerable<IListenNotificationInteracted> listeners)
    {
        _listeners = listeners;
    }

    public Task OnInvoke(IStartupArgumentsAccessor startupArgumentsAccessor)
    {
        var launch = startupArgumentsAccessor.ArgumentsCommandLine?.FirstOrDefault(arg => arg.StartsWithIgnoringCase(Prefix));
        if (launch != null)
        {
            var args = new NotificationActionArgs(ToastArguments.Parse(launch.Substring(Prefix.Length))
                .ToDictionary(pair => pair.Key, pair => pair.Value));
            foreach (var listener in _listeners.Where(listener => args.Arguments.ContainsKey(listener.Action)))
            {
                listener.OnInteraction(args);
            }
        }

        return Task.CompletedTask;
    }
}

/*
 * Shows in-app notification previews, and clears them by tag or all at once, through one
 * ToastNotifications Notifier that is built lazily on first use. The first call reads the preview
 * lifespan from remote config. It then builds a notifier anchored to the main window's top-right
 * corner, 432 wide, not topmost, and holding at most one notification. Failures while clearing or
 * building are logged and sent to crash reporting rather than rethrown.
 */
using LorbeRel.Logging;
using System;
using System.Threading.Tasks;
using System.Windows;
using LorbeRel.Application.Core.ViewModels.InAppNotifications;
using LorbeRel.Application.Core.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;
using ToastNotifications;
using ToastNotifications.Core;
using ToastNotifications.Lifetime;
using ToastNotifications.Lifetime.Clear;
using ToastNotifications.Position;
using LorbeRel.Logging.Abstractions;

namespace LorbeRel.NewViews.ToastNotifications
{
public class ToastNotifier : IToastNotifier, IDisposable
{
private readonly IRemoteConfigSettingsManager _settingsManager;
private readonly ICrashReporting _crashReporting;
private readonly IInAppNotificationImageFallbackProvider _inAppNotificationImageFallbackProvider;
private readonly ILog _log = LogProvider.GetCurrentClassLogger();

private Notifier _notifier;
private TimeSpan _notificationLifeSeconds;

public async Task ShowAppNotificationMessage(InteractiveInAppNotification interactiveInAppNotification, MessageOptions messageOptions)
{
    var notifier = await GetNotifier();

    // When messageOptions is null nothing is shown, although the notifier is still created.
    if (messageOptions != null)
    {
        InAppNotificationPreview preview;
        // Tagging the preview with its message id is what lets ClearMessage remove it later by
        // tag.
        messageOptions.Tag = interactiveInAppNotification.NotificationData.MessageId;
        if (interactiveInAppNotification.NotificationData.AppNotification.CustomContent == null)
        {
            preview = new InAppNotificationPreview(interactiveInAppNotification, messageOptions, _inAppNotificationImageFallbackProvider);
        }
        else
        {
            // Previews with custom content use a different preview type and stay on screen while
            // the mouse is over them.
            messageOptions.FreezeOnMouseEnter = true;
            preview = new CustomContentInAppNotificationPreview(interactiveInAppNotification, messageOptions, _inAppNotificationImageFallbackProvider);
        }

        notifier.Notify<InAppNotificationPreview>(() => preview);
    }
}

public async Task ClearAll()
{
    try
    {
        var notifier = await GetNotifier();
        notifier.ClearMessages(new ClearAll());
    }
    catch (Exception ex)
    {
        // ThrowException only logs and reports, so the exception is swallowed and callers see a
        // completed task.
        ThrowException(ex, "Failed to clear all in app notification previews.");
    }
}

public async Task ClearMessage(string tag)
{
    try
    {
        var notifier = await GetNotifier();
        notifier.ClearMessages(new ClearByTag(tag));
    }
    catch (Exception ex)
    {
        ThrowException(ex, "Failed to clear specific in app notification preview.");
    }
}

public ToastNotifier(
    IRemoteConfigSettingsManager settingsManager,
    ICrashReporting crashReporting,
    IInAppNotificationImageFallbackProvider inAppNotificationImageFallbackProvider)
{
    _settingsManager = settingsManager;
    _crashReporting = crashReporting;
    _inAppNotificationImageFallbackProvider = inAppNotificationImageFallbackProvider;
}

/// <summary>
/// Dispose the notification preview notifier.
/// </summary>
public void Dispose()
{
    _notifier?.Dispose();
}

private async Task<Notifier> GetNotifier()
{
    // The lifespan is read only once, so later changes to the remote setting do not affect a
    // notifier that already exists.
    if (_notifier == null)
    {
        var seconds = await _settingsManager.GetNotificationPreviewLifespanSeconds();
        _notificationLifeSeconds = TimeSpan.FromSeconds(seconds);
        _notifier = CreateNotifier();
    }

    return _notifier;
}

private Notifier CreateNotifier()
{
    try
    {
        return new Notifier(cfg => CreateInAppPreviewNotifierConfiguration(cfg));
    }
    catch (Exception e)
    {
        // After reporting, this returns null, which GetNotifier stores; because the field stays
        // null, the next call tries to create the notifier again.
        ThrowException(e, "Failed to initialize in app notifications preview notifier.");
        return null;
    }
}

private NotifierConfiguration CreateInAppPreviewNotifierConfiguration(
    NotifierConfiguration cfg)
{
    SetNotifierPosition(cfg);
    SetNotifierLifetime(cfg);
    SetNotifierDimensions(cfg);

    return cfg;
}

private static void SetNotifierDimensions(NotifierConfiguration cfg)
{
    cfg.Dispatcher = System.Windows.Application.Current.Dispatcher;
    cfg.DisplayOptions.TopMost = false;
    cfg.DisplayOptions.Width = 432;
}

private static void SetNotifierPosition(NotifierConfiguration cfg)
{
    // Anchors previews to whichever main window exists when the notifier is first built.
    cfg.PositionProvider = new WindowPositionProvider(
        System.Windows.Application.Current.MainWindow,
        Corner.TopRight,
        -17,
        +90);
}

private void SetNotifierLifetime(NotifierConfiguration cfg)
{
    // Uses the lifespan that GetNotifier stores before calling CreateNotifier, together with a cap
    // of one notification.
    cfg.LifetimeSupervisor = new TimeAndCountBasedLifetimeSupervisor(
        _notificationLifeSeconds,
        MaximumNotificationCount.FromCount(1));
}

private void ThrowException(Exception e, string message)
{
    _log.Error(message, e);
    _crashReporting.SendException(new LorbeRelNotificationException(message, e), true, true);
}
}
}

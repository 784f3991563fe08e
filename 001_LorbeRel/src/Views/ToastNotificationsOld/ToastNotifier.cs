/*
 * Shows in-app notification previews as toasts through one lazily created ToastNotifications
 * Notifier, and clears them by tag or all at once. Each show method stamps the message options'
 * Tag with the message id and builds the matching preview message. It then hands that message to
 * the notifier on the UI thread through the injected dispatcher. GetNotifier sets the lifetime
 * field first, and then CreateNotifier builds the configuration (position, lifetime, dimensions)
 * that reads it. Failures while creating the notifier or clearing toasts are logged and sent to
 * crash reporting instead of being rethrown.
 */
#nullable enable
using Microsoft.Extensions.Logging;
using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using IDispatcher = BrareVan.LorbeRel.Shell.Abstractions.Dispatchers.IDispatcher;
using LorbeRel.Application.ViewModels.InAppNotifications;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Common;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Extensions;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Views.ToastNotificationsOld.DalroFen;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ToastNotifications;
using ToastNotifications.Core;
using ToastNotifications.Lifetime;
using ToastNotifications.Lifetime.Clear;
using ToastNotifications.Position;

namespace LorbeRel.Views.ToastNotificationsOld;

public class ToastNotifier : IToastNotifier, IDisposable
{
    private readonly ILogger<ToastNotifier> _logger;
    private readonly ILoggerFactory _loggerFactory;
    private readonly IEventFacade _eventFacade;
    private readonly IDispatcher _dispatcher;
    private readonly ICrashReporting _crashReporting;
    private readonly IInAppNotificationImageFallbackProvider _inAppNotificationImageFallbackProvider;
    /// <summary>
    /// Null until the first show or clear call. It stays null and is retried if creation fails.
    /// </summary>
    private Notifier? _notifier;
    /// <summary>
    /// Read by SetNotifierLifetime, so it must be set before the notifier is built.
    /// </summary>
    private TimeSpan _notificationLifeSeconds;

    public ToastNotifier(
        ICrashReporting crashReporting,
        IInAppNotificationImageFallbackProvider inAppNotificationImageFallbackProvider,
        IEventFacade eventFacade,
        IDispatcher dispatcher,
        ILoggerFactory loggerFactory,
        IMeshnetFeatureConfig meshnetFeatureConfig)
    {
        _crashReporting = crashReporting;
        _inAppNotificationImageFallbackProvider = inAppNotificationImageFallbackProvider;
        _eventFacade = eventFacade;
        _dispatcher = dispatcher;
        _logger = loggerFactory.CreateLogger<ToastNotifier>();
        _loggerFactory = loggerFactory;
    }

    public async Task ShowAppNotificationMessage(InteractiveInAppNotification interactiveInAppNotification, MessageOptions messageOptions)
    {
        // With no options the call returns silently and nothing is shown.
        if (messageOptions is null)
        {
            return;
        }

        // The tag is the message id, which lets ClearMessage remove this toast with a ClearByTag
        // of the same id.
        messageOptions.Tag = interactiveInAppNotification.NotificationData.MessageId;

        InAppNotificationPreview preview;

        if (interactiveInAppNotification.NotificationData.AppNotification.CustomContent is null)
        {
            preview = new InAppNotificationPreview(
                interactiveInAppNotification,
                messageOptions,
                _inAppNotificationImageFallbackProvider);
        }
        else
        {
            // Only custom-content toasts stay open while the mouse is over them.
            messageOptions.FreezeOnMouseEnter = true;

            preview = new CustomContentInAppNotificationPreview(
                interactiveInAppNotification,
                messageOptions,
                _inAppNotificationImageFallbackProvider);
        }

        // The lambda hands over the already built preview; it is created before the dispatch, not
        // on the UI thread.
        UiThreadSafeNotify(await GetNotifier(), () => preview);
    }

    public async Task ShowDalroFenAppNotificationMessage(DalroFenNotification dalroFenNotification, MessageOptions messageOptions)
    {
        if (messageOptions is null)
        {
            return;
        }

        messageOptions.Tag = dalroFenNotification.MessageId;

        // Both previews are built from the same options object, but only one is shown.
        var finishedPreview = new DalroFenInAppNotificationTransferFinishedPreview(
            new DalroFenInAppNotificationFinished(_eventFacade, dalroFenNotification, _loggerFactory.CreateLogger<DalroFenInAppNotificationFinished>()),
            messageOptions);
        var pendingPreview = new DalroFenInAppNotificationPreview(
            new DalroFenInAppNotificationPending(_eventFacade, dalroFenNotification),
            messageOptions);
        var notifier = await GetNotifier();

        // Incoming transfers show the pending preview with accept or cancel actions. All others
        // show the finished preview.
        if (dalroFenNotification.IsIncomingTransfer)
        {
            UiThreadSafeNotify(notifier, () => pendingPreview);
        }
        else
        {
            UiThreadSafeNotify(notifier, () => finishedPreview);
        }
    }

    public async Task ClearAll()
    {
        try
        {
            var notifier = await GetNotifier();

            // A failure here, or in GetNotifier, ends in ThrowException and the task still
            // completes normally.
            notifier.ClearMessages(new ClearAll());
        }
        catch (Exception e)
        {
            ThrowException(e, "Failed to clear all in app notification previews.");
        }
    }

    public async Task ClearMessage(string tag)
    {
        try
        {
            var notifier = await GetNotifier();

            // Removes only toasts whose options Tag equals this value, as set by the show methods.
            notifier.ClearMessages(new ClearByTag(tag));
        }
        catch (Exception e)
        {
            ThrowException(e, "Failed to clear specific in app notification preview.");
        }
    }

    public void Dispose()
    {
        // If no notification was ever shown or cleared, there is no notifier and nothing to
        // dispose.
        _notifier?.Dispose();
    }

    /// <summary>
    /// Technically it is safe to call using notifier methods from caliburn threads because notifier is thread safe.
    /// However, to remain truer to the original toast notifier usage on UI thread, we follow this approach.
    /// </summary>
    private void UiThreadSafeNotify(Notifier notifier, Func<INotification> getNotificationObjFunc)
    {
        // Invoke runs the call on the dispatcher's thread at Normal priority, and the notifier
        // calls the factory to get the message.
        _dispatcher.Invoke(() => notifier.Notify(getNotificationObjFunc), DispatcherPriority.Normal);
    }

    private async Task<Notifier> GetNotifier()
    {
        if (_notifier is null)
        {
            // Must run before CreateNotifier, otherwise the lifetime supervisor would get a zero
            // TimeSpan.
            _notificationLifeSeconds = TimeSpan.FromSeconds(Consts.DefaultNotificationPreviewLifespanSeconds);
            _notifier = CreateNotifier();
        }

        return _notifier;
    }

    private Notifier? CreateNotifier()
    {
        try
        {
            // The configuration callback reads Application.Current, so the first call needs a
            // running WPF application with a main window.
            return new Notifier(cfg =>
            {
                CreateInAppPreviewNotifierConfiguration(cfg);
            });
        }
        catch (Exception e)
        {
            // Logs and reports only, so execution continues to the null return.
            ThrowException(e, "Failed to initialize in app notifications preview notifier.");
            return null;
        }
    }

    private NotifierConfiguration CreateInAppPreviewNotifierConfiguration(NotifierConfiguration cfg)
    {
        // Order does not matter among these three setters; each sets separate configuration
        // fields.
        SetNotifierPosition(cfg);
        SetNotifierLifetime(cfg);
        SetNotifierDimensions(cfg);

        return cfg;
    }

    private static void SetNotifierDimensions(NotifierConfiguration cfg)
    {
        // Toasts are created on the application's UI dispatcher, which is not necessarily the
        // injected IDispatcher.
        cfg.Dispatcher = System.Windows.Application.Current.Dispatcher;
        cfg.DisplayOptions.TopMost = false;
        // Fixed toast width in device-independent units; TopMost false keeps toasts from covering
        // other applications.
        cfg.DisplayOptions.Width = 412;
    }

    private static void SetNotifierPosition(NotifierConfiguration cfg)
    {
        // Toasts anchor to the main window's top-right corner, 2 units in from the side and 90
        // units down from the top.
        cfg.PositionProvider = new WindowPositionProvider(
            parentWindow: System.Windows.Application.Current.MainWindow,
            corner: Corner.TopRight,
            offsetX: 2,
            offsetY: 90);
    }

    private void SetNotifierLifetime(NotifierConfiguration cfg)
    {
        // In code, by default InfiniteNotificationsLifeTimeSupervisor is set.
        // However, in XAML by default, TimeAndCountBasedNotificationsLifetimeSupervisor is set with notifications
        // count of 5. Time doesn't matter either if the notification doesn't have buttons.
        // TimeAndCountBasedNotificationsLifetimeSupervisor is a combined approach - both conditions are checked to
        // close the notification, for MaximumNotificationCount - whichever comes first.
        // For our use case - we absolutely want only count (1), since inaccurate increased value for time doesn't
        // trigger notification removal when mouse hovers over the notifications.
        cfg.LifetimeSupervisor = new TimeAndCountBasedLifetimeSupervisor(_notificationLifeSeconds, MaximumNotificationCount.FromCount(1));
    }

    /// <summary>
    /// This only logs the error and reports it, wrapped in LorbeRelNotificationException. It does
    /// not throw, so execution continues after the call.
    /// </summary>
    private void ThrowException(Exception e, string message)
    {
        // The original exception goes to the log; crash reporting gets it wrapped with the
        // message.
        _logger.LogError(e, message);
        _crashReporting.SendException(new LorbeRelNotificationException(message, e), true, true);
    }
}

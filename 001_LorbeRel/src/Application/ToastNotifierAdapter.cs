/*
 * Builds and shows desktop toasts with the Windows Community Toolkit, gated by the feature flag
 * for toolkit toasts. Show checks the flag, then builds and shows the toast on a dedicated STA
 * thread and completes its task with that thread's outcome. Before startup, the adapter forces the
 * toolkit's static setup. It then either uninstalls the toolkit when the flag is off or swaps its
 * cached app icon for the attribution-area PNG. Toasts are tagged with their message id and
 * grouped under the notification's group or "LorbeRel", which removal and history lookups rely on.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Extensions.Logging;
using BrareVan.Liberation.Configuration;
using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;
using LorbeRel.Core.Common;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Shared;
using Windows.UI.Notifications;
using Toolkit = Microsoft.Toolkit.Uwp.Notifications;
using Notification = BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications.Notification;

namespace LorbeRel.Application;

public class ToastNotifierAdapter : IToastNotifierAdapter, IBeforeStartup
{
    private static readonly string _protocolAction = Consts.NotificationCenterProtocolAction;
    /// <summary>
    /// These fields are static but assigned in the constructor from the entry assembly's Resources
    /// folder, so each new instance overwrites them.
    /// </summary>
    private static Uri? _defaultToastIconPath = null;
    private static string? _toastAttributionAreaIconPath = null;
    private readonly ILogger<ToastNotifierAdapter> _log;
    private readonly IFeatureConfigFacade _featureConfigFacade;

    public ToastNotifierAdapter(ISandboxAssembliesCacheProvider sandboxAssembliesCacheProvider,
        IFeatureConfigFacade featureConfigFacade,
        ILogger<ToastNotifierAdapter> log)
    {
        _defaultToastIconPath = new Uri(Path.Combine(sandboxAssembliesCacheProvider.EntryAssemblyDirectory(), "Resources", "toast.ico"));
        _toastAttributionAreaIconPath = Path.Combine(
            sandboxAssembliesCacheProvider.EntryAssemblyDirectory(), "Resources", "WindowsToastAttributionAreaIcon.png");
        _featureConfigFacade = featureConfigFacade;
        _log = log;
    }

    /// <summary>
    /// Exposes the icon workaround as this class's before-startup step.
    /// </summary>
    public Task OnBeforeStartup() => HackToastIcon();

    public async Task Show(Notification notification)
    {
        if (await _featureConfigFacade.UseMsToolkitNotificationToasts())
        {
            // Exceptions from building or showing come back through the task, so callers such as
            // ActionCenterNotificationManager see them.
            await Task.Run(() => ShowToastOnBackgroundThread(notification))
                .ConfigureAwait(false);
        }
    }

    public async Task ClearNotification(string messageId, string? group)
    {
        if (await _featureConfigFacade.UseMsToolkitNotificationToasts())
        {
            // Group falls back to "LorbeRel", matching the group used when the toast is shown, so
            // removal finds the same toast.
            Toolkit.ToastNotificationManagerCompat.History.Remove(messageId, group ?? "LorbeRel");
        }
    }

    /// <summary>
    /// This function hacks the app logo override bug by copying
    /// attribution area icon to cache directory.
    ///
    /// If not done, the app logo override image will always be displayed.
    /// </summary>
    private async Task HackToastIcon()
    {
        try
        {
            Type managerType = typeof(Toolkit.ToastNotificationManagerCompat);
            // Forces the toolkit class's static setup to run before Uninstall or the icon lookup
            // use it.
            RuntimeHelpers.RunClassConstructor(managerType.TypeHandle);

            if (!await _featureConfigFacade.UseMsToolkitNotificationToasts())
            {
                Toolkit.ToastNotificationManagerCompat.Uninstall();
                return;
            }

            // Looked up by name through reflection; if the type, Get or IconPath is missing, the
            // ?. chain yields null and the method returns below without touching files.
            Type? win32AppInfoType = managerType.Assembly.GetType(managerType.Namespace + ".Win32AppInfo");
            var win32AppInfo = win32AppInfoType?.GetMethod("Get")?.Invoke(null, []);
            string? iconPath = win32AppInfoType?.GetProperty("IconPath")?.GetValue(win32AppInfo) as string;
            if (iconPath.IsNullOrEmpty())
            {
                return;
            }

            // The toolkit's cached icon at iconPath is replaced with the attribution-area PNG; the
            // delete comes first because File.Copy fails when the target exists. Any failure lands
            // in the catch and is only logged.
            File.Delete(iconPath);
            File.Copy(_toastAttributionAreaIconPath!, iconPath);
        }
        catch (Exception ex)
        {
            _log.LogError(ex, "Unable to apply Windows Notification Toast workaround");
        }
    }

    private Task ShowToastOnBackgroundThread(Notification notification)
    {
        var completionSource = new TaskCompletionSource();
        var thread = new Thread(() =>
        {
            try
            {
                BuildAndShowToast(notification);
                completionSource.SetResult();
            }
            catch (Exception ex)
            {
                completionSource.SetException(ex);
                _log.LogError(ex, "Error showing toast notification on background thread");
            }
        });
        // The toolkit's show runs on its own STA thread; IsBackground keeps this thread from
        // holding the process open.
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        return completionSource.Task;
    }

    private void BuildAndShowToast(Notification notification)
    {
        var toastBuilder = new Toolkit.ToastContentBuilder()
            .SetToastDuration(Toolkit.ToastDuration.Long)
            .SetToastScenario(notification.KeepOnScreen ? Toolkit.ToastScenario.Reminder : Toolkit.ToastScenario.Default)
            .AddText(notification.Title)
            .AddText(notification.Content)
            .BuildAppLogoOverrideImage(notification.AppLogoOverrideImage, _defaultToastIconPath, notification.UseIconFallback)
            .BuildHeroImage(notification.HeroImage)
            .BuildActions(notification.Actions);

        if (!notification.DefaultActionArguments.IsNullOrEmpty())
        {
            // Set after BuildActions, so when present these arguments replace any activation a
            // non-button action set; e.g. arguments "id=5" become the protocol action name, a
            // colon, then "id=5".
            toastBuilder = toastBuilder.SetProtocolActivation(new($"{_protocolAction}:{notification.DefaultActionArguments}"));
        }

        toastBuilder.Show(t =>
        {
            t.Tag = notification.MessageId;
            // The group must match ClearNotification's "LorbeRel" fallback and the group filter in
            // GetActiveNotificationIds, or those will not find the toast.
            t.Group = notification.Group ?? "LorbeRel";
        });
    }
}

public static class ToastContentBuilderExtensions
{
    /// <summary>
    /// An explicit override wins; without one, the backup icon is used only if useIconFallback is
    /// set, and otherwise no logo override is added.
    /// </summary>
    public static Toolkit.ToastContentBuilder BuildAppLogoOverrideImage(this Toolkit.ToastContentBuilder builder, Uri? appLogoOverride, Uri? appLogoOverrideBackup, bool useIconFallback) =>
        appLogoOverride is not null ?
             builder.AddAppLogoOverride(appLogoOverride) :
            (useIconFallback ? builder.AddAppLogoOverride(appLogoOverrideBackup) : builder);

    public static Toolkit.ToastContentBuilder BuildHeroImage(this Toolkit.ToastContentBuilder builder, Uri? heroImage) =>
        heroImage is not null ? builder.AddHeroImage(heroImage) : builder;

    public static Toolkit.ToastContentBuilder BuildActions(this Toolkit.ToastContentBuilder builder, IEnumerable<NotificationAction> actions)
    {
        foreach (var action in actions)
        {
            // An action without a button adds its content as text and sets activation for the
            // whole toast rather than for a button.
            if (!action.ShowButton)
            {
                string arguments = action.UseDeepLink ? $"lorberel://{action.Arguments}" : $"{Consts.NotificationCenterProtocolAction}:{action.Arguments}";
                builder.AddText(action.Content)
                    .SetProtocolActivation(new(arguments));
                continue;
            }

            // Buttons use the same prefix choice as text actions, each with its own activation.
            string beginArguments = action.UseDeepLink ? "lorberel://" : $"{Consts.NotificationCenterProtocolAction}:";
            builder = builder.AddButton(new Toolkit.ToastButton()
                .SetContent(action.Content)
                .SetProtocolActivation(new($"{beginArguments}{action.Arguments}")));
        }
        return builder;
    }
}

using LorbeRel.Application.Services.Shell;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.Localization;
using LorbeRel.Core.Interfaces.MessageBoxes;
using LorbeRel.Core.Interfaces.Resiliency;
using LorbeRel.Core.Interfaces.Shell;
using LorbeRel.Core.Interfaces.Startup;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Messages.RecentsServers;
using LorbeRel.Core.Messages.Shell;
using LorbeRel.Core.Messages.UiStates;
using LorbeRel.Infrastructure.Common;
using LorbeRel.Infrastructure.Resiliency;
using LorbeRel.Launch.Handlers;
using LorbeRel.NewViews.Shell;
using LorbeRel.Views.Shell;
using LorbeRel.Views.ToastNotifications;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// The shell's links and taskbar jump list. The event bus already holds the handlers it found in the app; these take
/// their place, so each event reaches one handler (the jump list manager's one instance).
/// </summary>
public static class ShellServicesExtensions
{
    /// <summary>
    /// The default browser (links checked against the allowed domains, or the fallback API host the "ResiliencyUrlList"
    /// setting names, none by default), ShowBrowserMessage opening its address, and the toast clicks' listeners.
    /// </summary>
    public static IServiceCollection AddBrowser(this IServiceCollection services) => services
        .AddSingleton<IUrlValidator, UrlValidator>()
        .AddSingleton<IProcessLauncher, ProcessLauncher>()
        .AddSingleton<IMessageBoxesHandler, MessageBoxesHandler>()
        .AddSingleton<IBrowser, FaultHandlingDefaultBrowser>()
        .AddSingleton(provider => new InternalResiliencyUrlContainer(new ResiliencyUrls(() => Task.FromResult<IUrlRotation>(
            new UrlWrapperRotationArrayWrap((provider.GetRequiredService<IConfiguration>()["ResiliencyUrlList"] ?? string.Empty).Split(';'))))))
        .Replace(ServiceDescriptor.Transient<INotificationHandler<ShowBrowserMessage>, ShowBrowserMessageHandler>())
        .AddSingleton<IListenNotificationInteracted, ListenNotificationOpenUrl>()
        .AddSingleton<IListenNotificationInteracted, ListenNotificationPublishMessage>()
        .AddTransient<Core.Contracts.Interfaces.Startup.IOnInvokeWithArgs, NotificationInteractionHandler>();

    /// <summary>
    /// The jump list manager, built before the shell shows and rebuilt on the events it handles.
    /// </summary>
    public static IServiceCollection AddJumpList(this IServiceCollection services) => services
        .AddSingleton<JumpListManager>()
        .AddSingleton<IJumpListManager>(provider => provider.GetRequiredService<JumpListManager>())
        .AddSingleton<IBeforeDisplayRootView>(provider => provider.GetRequiredService<JumpListManager>())
        .Replace(ServiceDescriptor.Transient<INotificationHandler<RecentsUpdated>>(provider => provider.GetRequiredService<JumpListManager>()))
        .Replace(ServiceDescriptor.Transient<INotificationHandler<UiConnectionStateChanged>>(provider => provider.GetRequiredService<JumpListManager>()))
        .Replace(ServiceDescriptor.Transient<INotificationHandler<LocalizationLanguageChanged>>(provider => provider.GetRequiredService<JumpListManager>()));
}

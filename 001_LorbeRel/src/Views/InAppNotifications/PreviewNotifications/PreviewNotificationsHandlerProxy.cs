/*
 * Receives five UI message types and the after-startup call, and passes each one unchanged to one
 * of two handlers chosen by the IsNewPreviewNotificationsEnabled feature flag. The flag is looked
 * up once through IFeatureConfigFacade, on the first call to any entry point. That cached result
 * then decides every later dispatch, so this instance does not see a flag change made after the
 * first call. Every entry point follows the same steps: await the cached flag, log the message
 * name with the flag value, then await the chosen handler with the same notification and token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Microsoft.Extensions.Logging;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Core.Models.Notifications.Other;
using LorbeRel.Application.ViewModels.Shell.Messages;
using LorbeRel.Application.ViewModels.Shell;
using BrareVan.Communication.InProcess;
using LorbeRel.Views.ToastNotificationsOld;
using PreviewNotificationsHandler = LorbeRel.Views.ToastNotificationsOld.PreviewNotificationsHandler;

namespace LorbeRel.Views.InAppNotifications.PreviewNotifications;

public class PreviewNotificationsHandlerProxy : IUiEventHandler<InAppNotificationPreviewRequestedMessage>, IUiEventHandler<DalroFenInAppNotificationPreviewRequestedMessage>,
    IUiEventHandler<ApplicationFocusChangedMessage>, IUiEventHandler<InAppNotificationPreviewClearMessage>,
    IUiEventHandler<ShellWindowHiddenMessage>, IAfterStartup
{ 
    private readonly ILogger<PreviewNotificationsHandlerProxy> _logger;
    private readonly PreviewNotificationsHandler _previewNotificationsHandler;
    private readonly LorbeRel.Views.ToastNotificationsOld.PreviewNotificationsHandler _previewNotificationsHandlerOld;
    /// <summary>
    /// Holds the single flag lookup. Lazy runs the factory once and keeps the task it returns, so
    /// all entry points and repeated awaits share one result. A lookup that fails leaves that
    /// faulted task in place, so each later await rethrows its exception.
    /// </summary>
    private readonly Lazy<Task<bool>> _isNewPreviewNotificationsEnabled;

    public PreviewNotificationsHandlerProxy(PreviewNotificationsHandler previewNotificationsHandler,
        LorbeRel.Views.ToastNotificationsOld.PreviewNotificationsHandler previewNotificationsHandlerOld,
        IFeatureConfigFacade featureConfig, ILogger<PreviewNotificationsHandlerProxy> logger)
    {
        _logger = logger;
        _previewNotificationsHandler = previewNotificationsHandler;
        _previewNotificationsHandlerOld = previewNotificationsHandlerOld;
        // The lookup does not start here but on the first access to Value. It gets
        // CancellationToken.None because the task is shared: a token from whichever message came
        // first could otherwise cancel the lookup for every later caller too.
        _isNewPreviewNotificationsEnabled = new (async () => await featureConfig.IsNewPreviewNotificationsEnabled(CancellationToken.None));
    }

    public async Task Handle(InAppNotificationPreviewRequestedMessage notification, CancellationToken cancellationToken)
    {
        const string handleName = nameof(InAppNotificationPreviewRequestedMessage);
        const string fcName = nameof(IFeatureConfigFacade.IsNewPreviewNotificationsEnabled);
        // Awaiting the same cached task twice in this method yields the same value, so the logged
        // value matches the branch taken below.
        var fcValue = await _isNewPreviewNotificationsEnabled.Value;
        _logger.LogInformation("Preview notification handles {handleName}. {fcName} is {fcValue}", handleName, fcName, fcValue);
        if (await _isNewPreviewNotificationsEnabled.Value)
        {
            // Only one of the two handlers sees each message, and the caller's cancellationToken
            // is passed to it unchanged.
            await _previewNotificationsHandler.Handle(notification, cancellationToken);
        }
        else
        {
            await _previewNotificationsHandlerOld.Handle(notification, cancellationToken);
        }
    }

    public async Task Handle(DalroFenInAppNotificationPreviewRequestedMessage notification,
        CancellationToken cancellationToken)
    {
        const string handleName = nameof(DalroFenInAppNotificationPreviewRequestedMessage);
        const string fcName = nameof(IFeatureConfigFacade.IsNewPreviewNotificationsEnabled);
        var fcValue = await _isNewPreviewNotificationsEnabled.Value;
        _logger.LogInformation("Preview notification handles {handleName}. {fcName} is {fcValue}", handleName, fcName, fcValue);
        if (await _isNewPreviewNotificationsEnabled.Value)
        {
            await _previewNotificationsHandler.Handle(notification, cancellationToken);
        }
        else
        {
            await _previewNotificationsHandlerOld.Handle(notification, cancellationToken);
        }
    }
    
    public async Task Handle(ApplicationFocusChangedMessage notification, CancellationToken cancellationToken)
    {
        const string handleName = nameof(ApplicationFocusChangedMessage);
        const string fcName = nameof(IFeatureConfigFacade.IsNewPreviewNotificationsEnabled);
        var fcValue = await _isNewPreviewNotificationsEnabled.Value;
        // For example, with the flag false this logs that ApplicationFocusChangedMessage is
        // handled with IsNewPreviewNotificationsEnabled false, then passes the message to
        // _previewNotificationsHandlerOld.
        _logger.LogInformation("Preview notification handles {handleName}. {fcName} is {fcValue}", handleName, fcName, fcValue);
        if (await _isNewPreviewNotificationsEnabled.Value)
        {
            await _previewNotificationsHandler.Handle(notification, cancellationToken);
        }
        else
        {
            await _previewNotificationsHandlerOld.Handle(notification, cancellationToken);
        }
    }

    public async Task Handle(InAppNotificationPreviewClearMessage notification, CancellationToken cancellationToken)
    {
        const string handleName = nameof(InAppNotificationPreviewClearMessage);
        const string fcName = nameof(IFeatureConfigFacade.IsNewPreviewNotificationsEnabled);
        var fcValue = await _isNewPreviewNotificationsEnabled.Value;
        _logger.LogInformation("Preview notification handles {handleName}. {fcName} is {fcValue}", handleName, fcName, fcValue);
        if (await _isNewPreviewNotificationsEnabled.Value)
        {
            await _previewNotificationsHandler.Handle(notification, cancellationToken);
        }
        else
        {
            await _previewNotificationsHandlerOld.Handle(notification, cancellationToken);
        }
    }
    
    /// <summary>
    /// Like the other message handlers, this returns only after the chosen handler's Handle has
    /// completed, and any exception from that handler propagates to the caller.
    /// </summary>
    public async Task Handle(ShellWindowHiddenMessage notification, CancellationToken cancellationToken)
    {
        const string handleName = nameof(ShellWindowHiddenMessage);
        const string fcName = nameof(IFeatureConfigFacade.IsNewPreviewNotificationsEnabled);
        var fcValue = await _isNewPreviewNotificationsEnabled.Value;
        _logger.LogInformation("Preview notification handles {handleName}. {fcName} is {fcValue}", handleName, fcName, fcValue);
        if (await _isNewPreviewNotificationsEnabled.Value)
        {
            await _previewNotificationsHandler.Handle(notification, cancellationToken);
        }
        else
        {
            await _previewNotificationsHandlerOld.Handle(notification, cancellationToken);
        }
    }
    
    /// <summary>
    /// Runs the startup hook of only the flag-selected handler; this proxy never calls the other
    /// handler's OnAfterStartup. If startup comes before any message, this is where the flag lookup
    /// first runs.
    /// </summary>
    public async Task OnAfterStartup()
    {
        const string handleName = nameof(OnAfterStartup);
        const string fcName = nameof(IFeatureConfigFacade.IsNewPreviewNotificationsEnabled);
        var fcValue = await _isNewPreviewNotificationsEnabled.Value;
        _logger.LogInformation("Preview notification handles {handleName}. {fcName} is {fcValue}", handleName, fcName, fcValue);
        if (await _isNewPreviewNotificationsEnabled.Value)
        {
            await _previewNotificationsHandler.OnAfterStartup();
        }
        else
        {
            await _previewNotificationsHandlerOld.OnAfterStartup();
        }
    }
}

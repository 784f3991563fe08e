/*
 * Handles deep links from meshnet file-transfer toasts, mapping three action names to private
 * handlers through a dictionary shared by CanHandle and Handle. While the feature flag is on,
 * accepting a transfer requires a valid signature on the link's query. A failed check is reported
 * and nothing is published. Cancelling publishes two messages without waiting for them.
 */
using BrareVan.Communication.InProcess;
using LorbeRel.Application.ViewModels.FileSharing.Messages;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Messages.InAppNotifications;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Infrastructure.Meshnet;
using BrareVan.LibMoose.Core.Interfaces;
using LorbeRel.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace LorbeRel.Launch.DeepLink.Handlers;

public class MeshnetToastDeepLinkActionHandler : IDeepLinkActionHandler
{
    private readonly IDictionary<string, Func<DeepLinkAction, Task>> _actions;
    private readonly IEventFacade _eventFacade;
    private readonly IDeepLinkOriginValidator _deepLinkOriginValidator;
    private readonly ICrashReporting _crashReporting;
    private readonly IDeveloperAnalytics _developerAnalytics;
    private readonly IOptionsMonitor<LorbeRelFeatureConfig> _featureConfig;

    /// <summary>
    /// This is left at its default of false, unlike the other handlers in this folder, which set it
    /// to true.
    /// </summary>
    public bool FocusMainWindow { get; }

    public bool RequireLogin { get; } = true;

    public MeshnetToastDeepLinkActionHandler(
        IEventFacade eventFacade,
        IDeepLinkOriginValidator originValidator,
        ICrashReporting crashReporting,
        IOptionsMonitor<LorbeRelFeatureConfig> featureConfig,
        IDeveloperAnalytics developerAnalytics)
    {
        _eventFacade = eventFacade;
        _deepLinkOriginValidator = originValidator;
        _crashReporting = crashReporting;
        _featureConfig = featureConfig;
        _developerAnalytics = developerAnalytics;

        _actions = new Dictionary<string, Func<DeepLinkAction, Task>>
        {
            { "meshnet_accept_file_transfer", HandleMeshnetAcceptFileTransfer },
            { "meshnet_cancel_file_transfer", HandleMeshnetCancelFileTransfer },
            { "meshnet_show_file_transfer_history", HandleMeshnetShowFileTransferHistory },
        };
    }

    public bool CanHandle(DeepLinkAction deepLinkAction)
        => _actions.ContainsKey(deepLinkAction.Action);

    public async Task Handle(DeepLinkAction deepLinkAction)
    {
        if (_actions.TryGetValue(deepLinkAction.Action, out var action))
        {
            await action(deepLinkAction);
        }
    }

    private async Task HandleMeshnetAcceptFileTransfer(DeepLinkAction deepLinkAction)
    {
        // CurrentValue is read on each call, so a change to the flag through the options monitor
        // applies to the next link. With the flag off, no signature is checked.
        if (_featureConfig.CurrentValue.DeeplinkOriginValidationEnabled
            && !await _deepLinkOriginValidator.ValidateSignature(deepLinkAction.DeepLinkUri.Query))
        {
            var ex = new UnauthorizedAccessException(
                $"Meshnet accept file transfer deep link has invalid signature");
            // The exception is created only to be reported to crash reporting and developer
            // analytics. It is never thrown.
            _crashReporting.SendException(ex).SafeIgnore();
            _developerAnalytics.SendDeveloperAnalyticsEvent(ex.Message, LogLevel.Error);
            return;
        }

        var fileName = deepLinkAction.GetParam("fileName");

        // A file name selects accepting that transfer by its id. Without one, a file preview is
        // requested for the device given by deviceIp and deviceDisplayName.
        if (!fileName.IsNullOrEmpty())
        {
            var transferId = deepLinkAction.GetParam("transferId");
            // Guid.Parse throws on a missing or malformed transferId. Nothing in this class
            // catches that, so it propagates out of Handle.
            await _eventFacade.PublishAsync(new DalroFenAcceptFileTransfer(Guid.Parse(transferId), fileName));
        }
        else
        {
            var deviceIp = deepLinkAction.GetParam("deviceIp");
            var deviceDisplayName = deepLinkAction.GetParam("deviceDisplayName");
            await _eventFacade.PublishAsync(new FileSharingPreviewFiles(deviceIp, deviceDisplayName));
        }
    }

    private Task HandleMeshnetCancelFileTransfer(DeepLinkAction deepLinkAction)
    {
        var transferId = Guid.Parse(deepLinkAction.GetParam("transferId"));
        // Both publishes are started without being awaited, so the method returns a completed task
        // without waiting for either.
        _eventFacade.PublishAsync(new DalroFenCancelTransfer(transferId)).SafeIgnore();
        _eventFacade.PublishAsync(new FileTransferChange(transferId)).SafeIgnore();
        return Task.CompletedTask;
    }

    private Task HandleMeshnetShowFileTransferHistory(DeepLinkAction deepLinkAction)
        => _eventFacade.PublishAsync(new DalroFenShowFileTransferHistory());
}

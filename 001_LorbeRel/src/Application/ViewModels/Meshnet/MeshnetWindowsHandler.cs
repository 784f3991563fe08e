/*
 * Handles meshnet requests raised elsewhere in the app. It opens the meshnet window or the
 * transfer history only when that instance is not already active, and gives each invitation its
 * own accept dialog. Turning meshnet on goes through the window's SetEnabled, so the saved setting
 * and the announced state stay in step.
 */
using BrareVan.Communication.InProcess;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.AcceptInviteModal;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Messages.Meshnet;
using MediatR;

namespace LorbeRel.Application.ViewModels.Meshnet;

/// <summary>
/// Acts on the meshnet requests deep links and notifications publish: shows the meshnet window (once at a time), turns
/// meshnet on, shows an invitation to accept, and shows the file transfer history.
/// </summary>
public class MeshnetWindowsHandler :
    IUiEventHandler<ShowMeshnetMainWindow>,
    IUiEventHandler<ShowMeshnetAcceptInviteModal>,
    IUiEventHandler<DalroFenShowFileTransferHistory>,
    INotificationHandler<EnableMeshnet>
{
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// The handler reopens this same instance every time, so its IsActive tells whether the window
    /// is already showing.
    /// </summary>
    private readonly MeshnetMainWindowContainerViewModel _meshnet;
    private readonly FileSharingHistoryViewModel _history;
    /// <summary>
    /// Gives a new modal on each call, so one invitation's Email, Token and refusal state never
    /// carry into the next.
    /// </summary>
    private readonly Func<MeshnetAcceptInviteModalContainerViewModel> _acceptInvite;

    public MeshnetWindowsHandler(IWindowManager windowManager, MeshnetMainWindowContainerViewModel meshnet, FileSharingHistoryViewModel history,
        Func<MeshnetAcceptInviteModalContainerViewModel> acceptInvite)
    {
        _windowManager = windowManager;
        _meshnet = meshnet;
        _history = history;
        _acceptInvite = acceptInvite;
    }

    /// <summary>
    /// Skipping an active instance keeps a repeated request from opening a second window for the
    /// same view model.
    /// </summary>
    public Task Handle(ShowMeshnetMainWindow notification, CancellationToken cancellationToken) =>
        _meshnet.IsActive ? Task.CompletedTask : _windowManager.ShowWindowAsync(_meshnet);

    public Task Handle(ShowMeshnetAcceptInviteModal notification, CancellationToken cancellationToken)
    {
        var modal = _acceptInvite();
        // Email and Token must be set before the dialog opens, because Accept sends exactly these
        // two values.
        modal.Email = notification.Email;
        modal.Token = notification.Token;
        return _windowManager.ShowDialogAsync(modal);
    }

    public Task Handle(DalroFenShowFileTransferHistory notification, CancellationToken cancellationToken) =>
        _history.IsActive ? Task.CompletedTask : _windowManager.ShowWindowAsync(_history);

    /// <summary>
    /// When meshnet is already on, this does nothing, so no second save or MeshnetStateEvent
    /// follows.
    /// </summary>
    public Task Handle(EnableMeshnet notification, CancellationToken cancellationToken) =>
        _meshnet.IsEnabled ? Task.CompletedTask : _meshnet.SetEnabled(true);
}

using BrareVan.LorbeRel.Meshnet.Contracts.Invitations;
using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Meshnet.InviteModals.AcceptInviteModal;

/// <summary>
/// The modal that shows a meshnet invitation (the inviter's email and the invitation's token); accepting or declining
/// closes it.
/// </summary>
public class MeshnetAcceptInviteModalContainerViewModel : Screen
{
    private readonly IMeshnetInvitations _invitations;

    public MeshnetAcceptInviteModalContainerViewModel(IMeshnetInvitations invitations)
    {
        _invitations = invitations;
    }

    public string Email { get; set; }

    public string Token { get; set; }

    public async Task Accept()
    {
        await _invitations.Accept(Email, Token);
        await TryCloseAsync(true);
    }

    public Task Decline() => TryCloseAsync(false);
}

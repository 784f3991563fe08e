using BrareVan.LorbeRel.Meshnet.Contracts.Invitations;
using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Meshnet.InviteModals.AcceptInviteModal;

/// <summary>
/// The modal that shows a meshnet invitation (the inviter's email and the invitation's token); accepting it closes it,
/// unless the invitation is refused (its token is not the invitation's), which the modal then says; declining closes it.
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

    public bool IsRefused { get; private set; }

    public async Task Accept()
    {
        if (await _invitations.Accept(Email, Token))
        {
            await TryCloseAsync(true);
            return;
        }

        IsRefused = true;
        NotifyOfPropertyChange(nameof(IsRefused));
    }

    public Task Decline() => TryCloseAsync(false);
}

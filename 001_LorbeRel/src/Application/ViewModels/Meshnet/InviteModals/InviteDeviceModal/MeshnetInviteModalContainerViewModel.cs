using BrareVan.LorbeRel.Meshnet.Contracts.Invitations;
using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Meshnet.InviteModals.InviteDeviceModal;

/// <summary>
/// The modal that invites another user's device to the user's meshnet by email; sending closes it.
/// </summary>
public class MeshnetInviteModalContainerViewModel : Screen
{
    private readonly IMeshnetInvitations _invitations;

    public MeshnetInviteModalContainerViewModel(IMeshnetInvitations invitations)
    {
        _invitations = invitations;
    }

    public string Email { get; set; }

    public async Task Send()
    {
        if (string.IsNullOrWhiteSpace(Email))
        {
            return;
        }

        await _invitations.Invite(Email);
        await TryCloseAsync(true);
    }
}

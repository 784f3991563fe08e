using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Meshnet;

/// <summary>
/// Asks the UI to show the meshnet invitation for the email and token.
/// </summary>
public class ShowMeshnetAcceptInviteModal : IUiEvent
{
    public ShowMeshnetAcceptInviteModal(string email, string token)
    {
        Email = email;
        Token = token;
    }

    public string Email { get; }
    public string Token { get; }
}

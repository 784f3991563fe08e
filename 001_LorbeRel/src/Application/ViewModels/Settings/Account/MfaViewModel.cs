using BrareVan.LorbeRel.Security.Contracts.Models.Authentication;
using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Account;

/// <summary>
/// The account page's multi-factor authentication entry; its status picks the button shown.
/// </summary>
public class MfaViewModel : Screen
{
    private MultiFactorAuthenticationStatus _status;

    public MultiFactorAuthenticationStatus Status
    {
        get => _status;
        set => Set(ref _status, value);
    }
}

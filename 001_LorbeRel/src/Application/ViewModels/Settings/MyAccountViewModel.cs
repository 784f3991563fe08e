using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Settings.Account;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The account page: the card expiry alert, the multi-factor authentication entry and the VPN app cross-sell.
/// </summary>
public class MyAccountViewModel : Screen
{
    public MyAccountViewModel(MfaViewModel mfa)
    {
        Mfa = mfa;
        // No settings group registers the account page: it is headed by its place in the settings tab.
        DisplayName = "account";
    }

    public BillingAlertViewModel CreditCardExpiration { get; } = new();

    public MfaViewModel Mfa { get; }

    public CrossSellVpnApplicationViewModel CrossSellVpnApplication { get; } = new();
}

using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Account;

/// <summary>
/// The account page's alert about the payment card's expiry.
/// </summary>
public class BillingAlertViewModel : Screen
{
}

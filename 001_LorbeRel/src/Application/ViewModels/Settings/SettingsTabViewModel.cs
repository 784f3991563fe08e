using System.Windows.Controls;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration;
using Caliburn.Micro;
using LorbeRel.Core.Messages.Settings;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.Settings;

/// <summary>
/// The settings tab: one page per registered settings group and the account page, one shown at a time. A request
/// to open a settings section (deep links publish it) shows that section's page, and a navigation to the settings
/// tab's account place (the MFA deep links) shows the account page.
/// </summary>
public class SettingsTabViewModel : Conductor<object>.Collection.OneActive, IUiEventHandler<OpenSettings>, IMainScreenTab
{
    private static readonly IReadOnlyDictionary<SettingType, string> SectionGroups = new Dictionary<SettingType, string>
    {
        [SettingType.SECTION_GENERAL] = "general",
        [SettingType.SECTION_KILLSWITCH] = "ks",
        [SettingType.SECTION_SPLIT_TUNNELING] = "split_tunneling",
        [SettingType.SECTION_FUNCTIONALITY] = "connection",
    };

    private static readonly SettingType[] AccountSections = { SettingType.SECTION_ACCOUNT, SettingType.Mfa, SettingType.MultiFactor };

    private readonly MyAccountViewModel _myAccount;

    public SettingsTabViewModel(IEnumerable<SettingsGroupRegistration> groups, IServiceProvider serviceProvider, MyAccountViewModel myAccount,
        INavigator navigator)
    {
        _myAccount = myAccount;
        Items.AddRange(groups.Select(group => new SettingsViewModel(group, serviceProvider)));
        Items.Add(myAccount);
        navigator.Navigated += (_, zone) =>
        {
            if (zone == "settings" && navigator.Current?.Value.StartsWith("account") == true)
            {
                _ = ActivateItemAsync(myAccount);
            }
        };
    }

    public bool Available => true;

    public Dock Docking => Dock.Bottom;

    public async Task Handle(OpenSettings notification, CancellationToken cancellationToken)
    {
        // Sections without a page (referrals) leave the shown page as it is.
        object? page = AccountSections.Contains(notification.SettingType)
            ? _myAccount
            : SectionGroups.TryGetValue(notification.SettingType, out var groupKey)
                ? Items.OfType<SettingsViewModel>().FirstOrDefault(item => item.Key == groupKey)
                : null;
        if (page == null)
        {
            return;
        }

        await ActivateItemAsync(page, cancellationToken);
        // The main screen shows the settings tab too.
        if (Parent is IConductor mainScreen)
        {
            await mainScreen.ActivateItemAsync(this, cancellationToken);
        }
    }
}

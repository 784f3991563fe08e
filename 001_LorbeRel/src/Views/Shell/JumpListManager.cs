/*
 * Keeps the Windows taskbar jump list in step with the VPN connection state and the recent
 * connections. OnAfterStartup attaches a JumpList to the application, builds it once, and then
 * subscribes to language, connection-state and recents events. Each event triggers a rebuild. A
 * rebuild fills the item list under an async lock, then applies it on the dispatcher under the
 * same lock, so a rebuild and an apply never interleave. Dispose removes the three subscriptions.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Shell;
using BrareVan.Communication.InProcess;
using BrareVan.Liberation.Configuration;
using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using BrareVan.LorbeRel.Vpn.Contracts.Interfaces;
using BrareVan.LorbeRel.Vpn.Contracts.Notifications;
using BrareVan.UI.Localization.Extensions;
using LorbeRel.Core.Concurrency;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Messages.RecentsServers;
using LorbeRel.Core.Models.Notifications.Localization;
using LorbeRel.Core.Models.RecentsServers;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Services.ServerCategoryTranslation.Extensions;
using LorbeRel.Infrastructure.Extensions;
using LorbeRel.Launch.StartupArguments;
using LorbeRel.Resources;

namespace LorbeRel.Views.Shell;

public class JumpListManager : IJumpListManager, IAfterStartup, IDisposable
{
    /// <summary>
    /// Captured once in the constructor; when it is null no jump list is attached and every rebuild
    /// is skipped.
    /// </summary>
    private readonly Application? _application;
    private readonly string _applicationPath;
    private readonly IDispatcher _dispatcher;
    private readonly IEventFacade _eventFacade;
    private readonly IRecentsManager _recentsManager;
    private readonly IVpnConnectionStateService _vpnConnectionStateService;
    private readonly AsyncLock _lock = new();
    protected JumpList _jumpList = new();
    /// <summary>
    /// Set only after the jump list is attached to the application; BuildJumpList returns early
    /// until then.
    /// </summary>
    protected bool _jumplistSet = false;

    public JumpListManager(
        IDispatcher dispatcher,
        IEventFacade eventFacade,
        IRecentsManager recentsManager,
        IVpnConnectionStateService vpnConnectionStateService)
    {
        _application = Application.Current;
        _applicationPath = SandboxAssembliesCache.ExecutablePath;
        _dispatcher = dispatcher;
        _eventFacade = eventFacade;
        _recentsManager = recentsManager;
        _vpnConnectionStateService = vpnConnectionStateService;
    }

    /// <summary>
    /// The flag must be set before the first BuildJumpList call, or that call returns without doing
    /// anything. Subscriptions come after the initial build, so the first list is in place before
    /// any event can rebuild it.
    /// </summary>
    public async Task OnAfterStartup()
    {
        if (_application != null)
        {
            _jumpList = JumpList.GetJumpList(_application) ?? new JumpList();
            JumpList.SetJumpList(_application, _jumpList);
            _jumplistSet = true;
        }

        await BuildJumpList();

        _eventFacade.Subscribe<LocalizationLanguageChanged>(Handle);
        _eventFacade.Subscribe<VpnConnectionStateChanged>(Handle);
        _eventFacade.Subscribe<RecentsUpdated>(Handle);
    }

    public Task Handle(LocalizationLanguageChanged notification, CancellationToken token)
    {
        return BuildJumpList();
    }

    /// <summary>
    /// Passes the state from the notification so the list reflects that state rather than a fresh
    /// read of CurrentState.
    /// </summary>
    public Task Handle(VpnConnectionStateChanged notification, CancellationToken token)
    {
        return BuildJumpList(uiConnectionState: notification.State);
    }

    /// <summary>
    /// Uses the recents carried by the notification, so the manager is not queried again.
    /// </summary>
    public Task Handle(RecentsUpdated notification, CancellationToken cancellationToken)
    {
        return BuildJumpList(requestRecents: notification.Recents);
    }

    /// <summary>
    /// A null argument is filled from its service: the recents manager or the current connection
    /// state. The first item is always the connection-state task, followed by at most five recents
    /// in the order given. The lock is released before dispatching, because ApplyJumpList acquires
    /// it again.
    /// </summary>
    private async Task BuildJumpList(
        Recent[]? requestRecents = null,
        VpnConnectionState? uiConnectionState = null)
    {
        if (_jumplistSet == false)
        {
            return;
        }

        // lock around jumplist building to prevent concurrency issues
        // in case recents are updated while the jumplist is beeing built
        using (await _lock.LockAsync())
        {
            requestRecents ??= await _recentsManager.GetRecents();
            uiConnectionState ??= _vpnConnectionStateService.CurrentState;
            _jumpList.JumpItems.Clear();

            // Rebuild JumpList
            _jumpList.JumpItems.Add(CreateConnectionStateTask(uiConnectionState));
            _jumpList.JumpItems.AddRange(requestRecents.Take(5).Select(CreateRecentTask));
        }

        await _dispatcher.InvokeAsync(ApplyJumpList);
    }

    private async Task ApplyJumpList()
    {
        using (await _lock.LockAsync())
        {
            _jumpList.Apply();
        }
    }

    /// <summary>
    /// Connected yields a Disconnect task and Connecting yields a Cancel task, both headed with the
    /// connection name. Every other state yields the quick-connect task.
    /// </summary>
    private StateTask CreateConnectionStateTask(VpnConnectionState state)
    {
        switch (state.State)
        {
            case VpnState.Connected:
                return CreateDisconnectTask(GetConnectionName(state));

            case VpnState.Connecting:
                return CreateConnectingTask(GetConnectionName(state));
        }

        return CreateQuickConnectTask();
    }

    /// <summary>
    /// Launching this entry starts the executable with connect arguments naming this recent,
    /// grouped under the recents header.
    /// </summary>
    private JumpTask CreateRecentTask(Recent recent)
    {
        return new JumpTask
        {
            Title = recent.Name,
            CustomCategory = TranslationKeys.JumplistRecentsHeader.GetEnumValue(),
            Arguments = new StartupArgs
            {
                Connect = true,
                RecentName = recent.Name,
                AttemptFromJumplist = true,
            }.ToCommandLine(),
            ApplicationPath = _applicationPath,
            IconResourcePath = GetFlagsResourcePath(),
            IconResourceIndex = CalculateIconIndex("rc"),
        };
    }

    private StateTask CreateQuickConnectTask()
    {
        return new StateTask
        {
            CustomCategory = TranslationKeys.JumplistVpnConnectionStateHeader.GetEnumValue(),
            Title = TranslationKeys.JumplistQuickConnect.GetEnumValue(),
            Arguments = new StartupArgs
            {
                Connect = true,
                AttemptFromJumplist = true,
            }.ToCommandLine(),
            ApplicationPath = _applicationPath,
            IconResourcePath = GetFlagsResourcePath(),
            IconResourceIndex = CalculateIconIndex("qc"),
        };
    }

    /// <summary>
    /// Even though the title is Cancel, the launch arguments request a disconnect.
    /// </summary>
    private StateTask CreateConnectingTask(string recentName)
    {
        return new StateTask
        {
            CustomCategory = TranslationKeys.JumplistVpnStateConnecting.GetEnumFormattedValue(recentName),
            Title = TranslationKeys.Cancel.GetEnumValue(),
            Arguments = new StartupArgs
            {
                Disconnect = true,
                AttemptFromJumplist = true,
            }.ToCommandLine(),
            ApplicationPath = _applicationPath,
            IconResourcePath = GetFlagsResourcePath(),
            IconResourceIndex = CalculateIconIndex("rc"),
        };
    }

    private StateTask CreateDisconnectTask(string recentName)
    {
        return new StateTask
        {
            CustomCategory = TranslationKeys.JumplistVpnStateConnected.GetEnumFormattedValue(recentName),
            Title = TranslationKeys.Disconnect.GetEnumValue(),
            Arguments = new StartupArgs
            {
                Disconnect = true,
                AttemptFromJumplist = true,
            }.ToCommandLine(),
            ApplicationPath = _applicationPath,
            IconResourcePath = GetFlagsResourcePath(),
            IconResourceIndex = CalculateIconIndex("rc"),
        };
    }

    /// <summary>
    /// Category-style types show the translated category, with the country, city or server name in
    /// brackets. If the active server is null, the brackets are empty. CountryCode and CityName
    /// fall back to the server name. A null ConnectionParameters matches the discard arm and yields
    /// an empty string.
    /// </summary>
    private string GetConnectionName(VpnConnectionState state)
    {
        return state.ConnectionParameters?.ConnectionType switch
        {
            ConnectionType.Category => state.ServerCategory().Translate(),
            ConnectionType.Country => state.ServerCategory().Translate() + " (" + state?.ActiveServer?.MetaData.CountryName + ")",
            ConnectionType.City => state.ServerCategory().Translate() + " (" + state?.ActiveServer?.MetaData.CityName + ")",
            ConnectionType.SpecialtyGroup => state.ServerCategory().Translate() + " (" + state.ServerName() + ")",

            ConnectionType.CountryCode => state?.ActiveServer?.MetaData.CountryName ?? state.ServerName(),
            ConnectionType.CityName => state?.ActiveServer?.MetaData.CityName ?? state.ServerName(),

            ConnectionType.Server or ConnectionType.DoubleVpn => state.ServerName(),
            ConnectionType.Quick => TranslationKeys.QuickConnect.GetEnumValue(),

            _ => string.Empty,
        };
    }

    /// <summary>
    /// Points at LorbeRel.Resources.dll in the executable's directory. If the directory cannot be
    /// determined, only the bare file name is returned.
    /// </summary>
    private string GetFlagsResourcePath()
    {
        var appPath = _applicationPath;
        return Path.Combine(Path.GetDirectoryName(appPath) ?? string.Empty, $"LorbeRel.Resources.dll");
    }

    /// <summary>
    /// Each ASCII byte of the lower-cased code is written as decimal, with values of 100 or more
    /// reduced by 70. The digits are concatenated and the result is negated. Example: "qc" gives
    /// q=113→43 and c=99→99, so "4399" becomes -4399. A result too long for int fails to parse and
    /// returns 0.
    /// </summary>
    private static int CalculateIconIndex(string iconCode)
    {
        var encodedString = new StringBuilder(iconCode.Length);
        var code = iconCode.ToLower();

        foreach (var byteValue in Encoding.ASCII.GetBytes(code))
        {
            encodedString.Append(byteValue >= 100 ? $"{byteValue - 70}" : $"{byteValue}");
        }

        if (!int.TryParse(encodedString.ToString(), out var result))
        {
            return 0;
        }

        return -result;
    }

    public void Dispose()
    {
        _eventFacade.Unsubscribe<LocalizationLanguageChanged>(Handle);
        _eventFacade.Unsubscribe<VpnConnectionStateChanged>(Handle);
        _eventFacade.Unsubscribe<RecentsUpdated>(Handle);
    }

    /// <summary>
    /// Empty JumpTask subclass used as the type of the single connection-state entry.
    /// </summary>
    private class StateTask : JumpTask
    {
    }
}

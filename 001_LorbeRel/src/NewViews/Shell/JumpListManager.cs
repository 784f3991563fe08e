/*
 * Keeps the application's taskbar jump list in step with the VPN connection state and recent
 * connections. Each trigger (root view about to display, language change, connection-state change
 * or recents update) calls BuildJumpList. Under an async lock, it replaces all items with one
 * connection-state task followed by up to five recent-connection tasks, then applies the list on
 * the dispatcher. Every task relaunches the executable with command-line arguments built from
 * StartupArgs. All icons come from a resource DLL beside the executable, indexed by
 * CalculateIconIndex.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Shell;
using Liberation.Configuration;
using MediatR;
using LorbeRel.Application.Core.Extensions;
using LorbeRel.Core.Extensions;
using LorbeRel.Core.Concurrency;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.Localization;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Localization;
using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Interfaces.Shell;
using LorbeRel.Core.Interfaces.Startup;
using LorbeRel.Core.Interfaces.UiStates;
using LorbeRel.Core.Messages.RecentsServers;
using LorbeRel.Core.Messages.UiStates;
using LorbeRel.Core.Models.Notifications;
using LorbeRel.Core.Models.RecentsServers;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Launch.StartupArguments;
using LorbeRel.Resources;
using System.Threading;
using StartupArguments = LorbeRel.Launch.StartupArguments;
using TrKey = LorbeRel.Resources.TranslationKeys;

namespace LorbeRel.NewViews.Shell
{
    public class JumpListManager : IJumpListManager,
        IEventHandler<RecentsUpdated>,
        IEventHandler<UiConnectionStateChanged>,
        IEventHandler<LocalizationLanguageChanged>,
        IBeforeDisplayRootView,
        IAppEvent
    {
        private readonly System.Windows.Application _application;
        private readonly string _applicationPath;
        private readonly IDispatcher _dispatcher;
        private readonly IRecentsManager _recentsManager;
        private readonly IUiVpnConnection _uiVpnConnection;
        private readonly AsyncLock _lock = new AsyncLock();
        /// <summary>
        /// OnBeforeDisplayRootView replaces this with the list attached to the application; until
        /// then, or when there is no application, it is a standalone list.
        /// </summary>
        protected JumpList _jumpList = new JumpList();

        public JumpListManager(
            IDispatcher dispatcher,
            IRecentsManager recentsManager,
            IUiVpnConnection uiVpnConnection)
        {
            // This may be null when no WPF application is running, and OnBeforeDisplayRootView
            // checks for that.
            _application = System.Windows.Application.Current;
            _applicationPath = SandboxAssembliesCache.ExecutablePath;
            _dispatcher = dispatcher;
            _recentsManager = recentsManager;
            _uiVpnConnection = uiVpnConnection;
        }

        public async Task OnBeforeDisplayRootView()
        {
            if (_application != null)
            {
                // Reuses a list already attached to the application, or else a new one, and
                // attaches it so Apply affects the application's jump list.
                _jumpList = JumpList.GetJumpList(_application) ?? new JumpList();
                JumpList.SetJumpList(_application, _jumpList);
            }

            await BuildJumpList();
        }

        public Task Handle(LocalizationLanguageChanged notification, CancellationToken token)
        {
            // Rebuilds everything so translated titles and categories pick up the new language.
            return BuildJumpList();
        }

        public Task Handle(UiConnectionStateChanged notification, CancellationToken token)
        {
            // Uses the event's state directly and fetches only the recents.
            return BuildJumpList(null, notification.State);
        }

        public Task Handle(RecentsUpdated notification, CancellationToken cancellationToken)
        {
            // Uses the event's recents directly and fetches only the connection state.
            return BuildJumpList(notification.Recents);
        }

        [SuppressMessage("Async", "VSTHRD103:Call async methods when in an async method", Justification = "Buffer lock")]
        private async Task BuildJumpList(
            Recent[]? requestRecents = null,
            UiConnectionState? uiConnectionState = null)
        {
            // Fetching inputs and rewriting items both happen under the lock, so concurrent
            // triggers cannot interleave their Clear and Add calls.
            using (await _lock.LockAsync())
            {
                requestRecents ??= await _recentsManager.GetRecents();
                uiConnectionState ??= await _uiVpnConnection.State();

                // The list is rebuilt from scratch on every call, so items from earlier calls
                // never linger.
                _jumpList.JumpItems.Clear();

                _jumpList.JumpItems.Add(CreateConnectionStateTask(uiConnectionState));

                // Only the first five recents are listed, and an empty array leaves just the
                // connection-state task.
                _jumpList.JumpItems.AddRange(requestRecents
                    .Take(5)
                    .Select(CreateRecentTask));
            }

            // The lock is released before dispatching; ApplyJumpList retakes it on the UI thread,
            // so a rebuild cannot change items while they are being applied.
            await _dispatcher.InvokeAsync(ApplyJumpList);
        }

        [SuppressMessage("Async", "VSTHRD103:Call async methods when in an async method", Justification = "Buffer lock")]
        private async Task ApplyJumpList()
        {
            using (await _lock.LockAsync())
            {
                _jumpList.Apply();
            }
        }

        private StateTask CreateConnectionStateTask(UiConnectionState state)
        {
            // Disconnected and any unlisted state offer quick connect; connecting offers abort and
            // connected offers disconnect, both labelled with the connection name.
            return state.State switch
            {
                VpnState.Disconnected => CreateQuickConnectTask(),
                VpnState.Connecting => CreateConnectingTask(GetConnectionName(state)),
                VpnState.Connected => CreateDisconnectTask(GetConnectionName(state)),
                _ => CreateQuickConnectTask()
            };
        }

        private JumpTask CreateRecentTask(Recent recent)
        {
            // Launching this task starts the executable with a connect request naming this recent,
            // and Title and RecentName both use recent.Name.
            return new JumpTask
            {
                Title = recent.Name,
                CustomCategory = TrKey.JumpList_Recents.GetValue(),
                Arguments = new StartupArguments.StartupArgs
                {
                    Connect = true,
                    RecentName = recent.Name,
                    AttemptFromJumplist = true
                }.ToCommandLine(),
                ApplicationPath = _applicationPath,
                IconResourcePath = GetFlagsResourcePath(),
                IconResourceIndex = CalculateIconIndex("rc")
            };
        }

        private StateTask CreateQuickConnectTask()
        {
            return new StateTask
            {
                CustomCategory = TrKey.QuickConnect.GetValue(),
                Title = TrKey.QuickConnect_Button.GetValue(),
                Arguments = new StartupArguments.StartupArgs
                {
                    Connect = true,
                    AttemptFromJumplist = true
                }.ToCommandLine(),
                ApplicationPath = _applicationPath,
                IconResourcePath = GetFlagsResourcePath(),
                IconResourceIndex = CalculateIconIndex("qc")
            };
        }

        private StateTask CreateConnectingTask(string recentName)
        {
            return new StateTask
            {
                CustomCategory = string.Format(TrKey.JumpList_Connecting.GetValue(), recentName),
                Title = TrKey.AbortConnectionButton.GetValue(),
                Arguments = new StartupArguments.StartupArgs
                {
                    Disconnect = true,
                    AttemptFromJumplist = true
                }.ToCommandLine(),
                ApplicationPath = _applicationPath,
                IconResourcePath = GetFlagsResourcePath(),
                IconResourceIndex = CalculateIconIndex("rc")
            };
        }

        private StateTask CreateDisconnectTask(string recentName)
        {
            return new StateTask
            {
                CustomCategory = string.Format(TrKey.JumpList_ConnectedTo.GetValue(), recentName),
                Title = TrKey.JumpList_Disconnect.GetValue(),
                Arguments = new StartupArguments.StartupArgs
                {
                    Disconnect = true,
                    AttemptFromJumplist = true
                }.ToCommandLine(),
                ApplicationPath = _applicationPath,
                IconResourcePath = GetFlagsResourcePath(),
                IconResourceIndex = CalculateIconIndex("rc")
            };
        }

        private string GetConnectionName(UiConnectionState state)
        {
            // A null ConnectionParameters falls to default and yields an empty name, as do
            // unlisted connection types.
            switch (state.ConnectionParameters?.ConnectionType)
            {
                case ConnectionType.Recent:
                    return state.ServerCategory().GetTranslation();
                case ConnectionType.Country:
                    return $"{state.ServerCategory().GetTranslation()} ({state?.ServerDescription?.MetaData.CountryName!})";
                case ConnectionType.City:
                    return $"{state.ServerCategory().GetTranslation()} ({state?.ServerDescription?.MetaData.CityName!})";
                case ConnectionType.Server:
                    return $"{state.ServerCategory().GetTranslation()} ({state.ServerName()})";
                case ConnectionType.QuickConnect:
                    // Quick connect and fastest prefer the country or city name and fall back to
                    // the server name when that is null.
                    return state?.ServerDescription?.MetaData.CountryName! ?? state.ServerName();
                case ConnectionType.Fastest:
                    return state?.ServerDescription?.MetaData.CityName! ?? state.ServerName();
                case ConnectionType.SpecialServer:
                case ConnectionType.Meshnet:
                    return state.ServerName();
                case ConnectionType.Reconfigured:
                    return TrKey.TelemetryConnectionStateReconfigured.GetValue();
                default:
                    return string.Empty;
            }
        }

        private string GetFlagsResourcePath()
        {
            // If the executable path has no directory part, GetDirectoryName gives null and the
            // DLL name is used on its own.
            return Path.Combine(
                       Path.GetDirectoryName(_applicationPath) ?? string.Empty,
                       "LorbeRel.Resources.dll");
        }

        /// <summary>
        /// Lowercases the code and writes each character's ASCII value as digits, subtracting 70
        /// from values of 100 and above so letters d to z each take two digits, then negates the
        /// number. For "rc", r=114 gives 44 and c=99 gives 99, so "4499" becomes -4499. If the
        /// digits do not fit an int, the result is 0.
        /// </summary>
        private static int CalculateIconIndex(string iconCode)
        {
            var iconIndex = new StringBuilder();
            foreach (var symbol in Encoding.ASCII.GetBytes(iconCode.ToLower()))
            {
                iconIndex.Append(symbol >= 100 ? $"{symbol - 70}" : $"{symbol}");
            }

            return int.TryParse(iconIndex.ToString(), out int index) ? -index : 0;
        }

        /// <summary>
        /// This empty subclass only types the connection-state entry apart from the recent entries
        /// and adds no behaviour.
        /// </summary>
        private class StateTask : JumpTask
        {
        }
    }
}

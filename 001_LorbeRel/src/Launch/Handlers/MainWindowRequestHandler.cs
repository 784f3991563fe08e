/*
 * Decides on each startup invocation whether to publish ShowShell to bring up the main window,
 * which happens only for initialized, default arguments with no deep link. When the StartMinimized
 * setting is on and the launch was not a restart, the first qualifying invocation is skipped
 * instead, so the window stays hidden at startup and later invocations show it.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using BrareVan.Communication.InProcess;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Messages.Tray;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Launch.Handlers
{
    public class MainWindowRequestHandler : IOnInvokeWithArgs
    {
        private readonly IEventFacade _eventFacade;
        private readonly IOptionsMonitor<AppSettings> _options;
        /// <summary>
        /// Cleared only when a minimized start is skipped and never set back, so each handler
        /// instance skips at most one invocation.
        /// </summary>
        private bool _isAppStartingUp;

        public MainWindowRequestHandler(IEventFacade eventFacade, IOptionsMonitor<AppSettings> options)
        {
            _eventFacade = eventFacade;
            _options = options;
            _isAppStartingUp = true;
        }

        public async Task OnInvoke(IStartupArgumentsAccessor startupArgumentsAccessor)
        {
            var arguments = startupArgumentsAccessor.Arguments;

            if (startupArgumentsAccessor.IsInitialized
                && arguments.IsDefaultArgs()
                && arguments.DeepLink == null)
            {
                // CurrentValue is read on every call, so a StartMinimized change made while
                // running applies to the next invocation.
                if (_options.CurrentValue.StartMinimized && !arguments.WasRestarted && _isAppStartingUp)
                {
                    _isAppStartingUp = false;
                    return;
                }

                await _eventFacade.PublishAsync(new ShowShell());
            }
        }
    }
}

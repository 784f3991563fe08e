/*
 * Turns the deep link carried in the startup arguments into a DeepLinkCalled event published on
 * the in-process event facade; a null or empty deep link publishes nothing.
 */
using System;
using System.Threading.Tasks;
using BrareVan.Communication.InProcess;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Messages.DeepLink;

namespace LorbeRel.Launch.Handlers
{
    public class DeeplinkStartupHandler : IOnInvokeWithArgs
    {
        private readonly IEventFacade _events;

        public DeeplinkStartupHandler(IEventFacade events)
        {
            _events = events;
        }

        public async Task OnInvoke(IStartupArgumentsAccessor startupArgumentsAccessor)
        {
            var deeplink = startupArgumentsAccessor.Deeplink;

            if (!string.IsNullOrEmpty(deeplink))
            {
                // The Uri constructor throws on a string that is not an absolute URI, and that
                // exception reaches the caller of OnInvoke.
                await _events.PublishAsync(new DeepLinkCalled(new Uri(deeplink)));
            }
        }
    }
}

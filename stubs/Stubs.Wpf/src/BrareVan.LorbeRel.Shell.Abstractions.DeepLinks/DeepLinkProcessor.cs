// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.DeepLinks): dispatches links to the handlers AddDeepLink mapped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Shell.Abstractions.DeepLinks
{
    public class DeepLinkProcessor : IDeepLinkProcessor
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IEnumerable<DeepLinkRegistration> _registrations;

        public DeepLinkProcessor(IServiceProvider serviceProvider, IEnumerable<DeepLinkRegistration> registrations)
        {
            _serviceProvider = serviceProvider;
            _registrations = registrations;
        }

        public async Task<bool> Process(Uri uri, CancellationToken ct = default)
        {
            var deepLink = new DeepLink(uri);
            var registration = _registrations.LastOrDefault(r => string.Equals(r.Action, deepLink.Action, StringComparison.OrdinalIgnoreCase));
            if (registration == null)
            {
                return false;
            }

            var handler = (IDeepLinkHandler)_serviceProvider.GetRequiredService(registration.HandlerType);
            await handler.Process(deepLink, ct).ConfigureAwait(false);
            return true;
        }
    }
}

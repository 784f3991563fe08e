// Stands in for the maker's in-process event bus (BrareVan.Communication.InProcess.Resolving.MultiScopedServiceProviderFactory):
// a service provider that asks several scopes in turn (the app's first, then each module's).
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.Communication.InProcess.Resolving
{
    public abstract class MultiScopedServiceProviderFactory
    {
        protected abstract AsyncServiceScope[] CreateServiceScopes();

        public IServiceProvider CreateServiceProvider() => new CombinedProvider(CreateServiceScopes());

        private sealed class CombinedProvider : IServiceProvider
        {
            private readonly AsyncServiceScope[] _scopes;

            public CombinedProvider(AsyncServiceScope[] scopes)
            {
                _scopes = scopes;
            }

            public object GetService(Type serviceType)
                => _scopes.Select(s => s.ServiceProvider.GetService(serviceType)).FirstOrDefault(s => s != null);
        }
    }
}

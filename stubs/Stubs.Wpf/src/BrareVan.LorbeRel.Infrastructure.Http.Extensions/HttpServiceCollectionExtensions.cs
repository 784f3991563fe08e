// Stands in for the maker's HTTP library (BrareVan.LorbeRel.Infrastructure.Http.Extensions): keeps the configured options; no requests leave the machine.
using System;
using BrareVan.LorbeRel.Infrastructure.Dns;
using BrareVan.LorbeRel.Infrastructure.Http.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Infrastructure.Http.Extensions
{
    public static class HttpServiceCollectionExtensions
    {
        public static IServiceCollection AddHttpProcessor(this IServiceCollection services, Action<HttpProcessorOptions> configure, Action<DnsConfiguration> configureDns)
        {
            var options = new HttpProcessorOptions();
            configure(options);
            var dns = new DnsConfiguration();
            configureDns(dns);
            return services.AddSingleton(options).AddSingleton(dns);
        }
    }
}

using Microsoft.Extensions.DependencyInjection;

namespace LorbeRel.Infrastructure.EncryptedDns;

public static class EncryptedDnsServiceCollectionExtensions
{
    /// <summary>
    /// Encrypted DNS services; none of the app's own code resolves one yet (the DNS setting keeps its value in the
    /// settings store, ConfigureSettings' CustomDns), so this adds nothing.
    /// </summary>
    public static IServiceCollection AddEncryptedDns(this IServiceCollection services) => services;
}

// Stands in for the maker's feature library (BrareVan.LorbeRel.Security.Authentication.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Security.Contracts.Authentication;
using BrareVan.LorbeRel.Security.Contracts.Models.Users;

namespace BrareVan.LorbeRel.Security.Authentication.Extensions
{
    public static class AuthenticationServiceCollectionExtensions
    {
        public static IServiceCollection AddAuthentication(this IServiceCollection services) => services
            .AddSingleton<CurrentUser>()
            .AddSingleton<ICurrentUser>(s => s.GetRequiredService<CurrentUser>())
            .AddSingleton<ExchangeTokenSignIn>()
            .AddSingleton<IRequireExchangeToken>(s => s.GetRequiredService<ExchangeTokenSignIn>())
            .AddSingleton<IAuthentificationResolver>(s => s.GetRequiredService<ExchangeTokenSignIn>());
    }
}

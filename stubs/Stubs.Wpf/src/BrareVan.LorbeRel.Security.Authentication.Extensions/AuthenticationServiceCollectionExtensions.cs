// Stands in for the maker's feature library (BrareVan.LorbeRel.Security.Authentication.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LorbeRel.Security.Contracts.Models.Users;

namespace BrareVan.LorbeRel.Security.Authentication.Extensions
{
    public static class AuthenticationServiceCollectionExtensions
    {
        public static IServiceCollection AddAuthentication(this IServiceCollection services) => services.AddSingleton<ICurrentUser, CurrentUser>();
    }
}

// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Authentication.IAuthentificationResolver).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Security.Contracts.Authentication
{
    public interface IAuthentificationResolver
    {
        Task<AuthenticationResult> ResolveAuthentication();
    }
}

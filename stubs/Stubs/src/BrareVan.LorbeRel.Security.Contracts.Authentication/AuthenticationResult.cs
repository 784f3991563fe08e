// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Authentication.AuthenticationResult).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Security.Contracts.Authentication
{
    public class AuthenticationResult
    {
        public AuthenticationResult(bool success)
        {
            Success = success;
        }

        public bool Success { get; }
    }
}

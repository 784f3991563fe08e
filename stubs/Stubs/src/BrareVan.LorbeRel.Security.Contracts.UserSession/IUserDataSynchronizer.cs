// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.UserSession.IUserDataSynchronizer).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Security.Contracts.UserSession
{
    public interface IUserDataSynchronizer
    {
        Task<bool> TryAuthenticate(bool force = false);
    }
}

// Stands in for the maker's connection contracts (BrareVan.LorbeRel.Connection.Contracts.ErrorNotificationService.EnsConnectionError).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Connection.Contracts.ErrorNotificationService
{
    public enum EnsConnectionError
    {
        Unknown,
        ServerMaintenance,
        ServerUnreachable,
        AuthenticationFailed
    }
}

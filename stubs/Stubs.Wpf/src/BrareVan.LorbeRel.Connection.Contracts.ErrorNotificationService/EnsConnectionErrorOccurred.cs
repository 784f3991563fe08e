// Stands in for the maker's connection contracts (BrareVan.LorbeRel.Connection.Contracts.ErrorNotificationService.EnsConnectionErrorOccurred).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Connection.Contracts.ErrorNotificationService
{
    public class EnsConnectionErrorOccurred : MediatR.INotification
    {
        public EnsConnectionErrorOccurred(EnsConnectionError error)
        {
            Error = error;
        }

        public EnsConnectionError Error { get; }
    }
}

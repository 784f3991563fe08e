// Stands in for the maker's IPC library (BrareVan.Communication.Ipc.Discovery.Discovery.IPipeDiscovery).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.Communication.Ipc.Discovery.Discovery
{
    public interface IPipeDiscovery
    {
        void InitialSetup();
    }
}

// Stands in for the maker's IPC library (BrareVan.Communication.Ipc.Annotations.Logging.LogLevel).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.Communication.Ipc.Annotations.Logging
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warning,
        Error,
        None
    }
}

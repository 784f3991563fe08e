using System;
using System.Threading.Tasks;

namespace LorbeRel.Core.Interfaces.Application
{
    public interface ILifeCycleManager
    {
        event EventHandler ApplicationRestartRequested;

        void RequestRestart();

        Task RequestServiceRestart();

        bool ApplicationStartedAfterRestart { get; }
    }
}

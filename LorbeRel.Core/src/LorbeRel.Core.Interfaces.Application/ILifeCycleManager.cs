/*
 * Declares application life-cycle control: restart requests, a flag for a start after a restart,
 * and shutdown. LorbeRelService restarts itself when ApplicationRestartRequested is raised.
 */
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

        /// <summary>
        /// Ends the application.
        /// </summary>
        void ShutdownApp();
    }
}

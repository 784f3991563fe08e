/*
 * Signals a restart request by raising an event and setting a process-level environment flag, and
 * reports whether that flag is set.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Application;

namespace LorbeRel.Service.Application
{
    public class LifeCycleManager : ILifeCycleManager
    {
        private const string LorbeRelApplicationRestartRequested = "LorbeRelApplicationRestartRequested";
        private const string ApplicationStartedAfterRestartValue = "1";

        public event EventHandler ApplicationRestartRequested;

        public void RequestRestart()
        {
            ApplicationRestartRequested?.Invoke(this, EventArgs.Empty);
            // The flag is written after the subscribers run, so a handler that reads
            // ApplicationStartedAfterRestart during the event still sees false unless the flag was
            // set earlier.
            Environment.SetEnvironmentVariable(LorbeRelApplicationRestartRequested, ApplicationStartedAfterRestartValue);
        }

        public Task RequestServiceRestart()
        {
            RequestRestart();
            return Task.CompletedTask;
        }

        public bool ApplicationStartedAfterRestart
        {
            get => Environment.GetEnvironmentVariable(LorbeRelApplicationRestartRequested) == ApplicationStartedAfterRestartValue;
        }

        public void ShutdownApp()
        {
            // Exits the whole process with code 0.
            Environment.Exit(0);
        }
    }
}

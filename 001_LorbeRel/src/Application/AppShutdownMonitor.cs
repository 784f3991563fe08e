/*
 * Lets another process request a clean shutdown of this running instance. The constructor starts a
 * BackgroundWorker whose InitializeWait creates a named manual-reset event, keyed by this
 * process's id, and blocks on it. When any holder of that name sets the event, the wait returns,
 * RunWorkerCompleted fires OnCompleted, and OnCompleted asks the lifecycle manager to shut the app
 * down.
 */
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Logging;

using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

using ILog = LorbeRel.Logging.Abstractions.ILog;

namespace LorbeRel.Application
{
    public class AppShutdownMonitor
    {
        private readonly ILifeCycleManager _lifeCycleManager;
        private static readonly ILog _log = LogProvider.GetCurrentClassLogger();

        public AppShutdownMonitor(ILifeCycleManager lifeCycleManager)
        {
            _lifeCycleManager = lifeCycleManager;
            // The worker keeps the blocking wait off the constructing thread, so creating the
            // monitor returns at once.
            var worker = new BackgroundWorker();
            worker.DoWork += InitializeWait;
            worker.RunWorkerCompleted += OnCompleted;
            worker.RunWorkerAsync();
        }

        private void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _log.Info("Received a shutdown request");
            _lifeCycleManager.ShutdownApp();
        }

        private static void InitializeWait(object sender, DoWorkEventArgs e)
        {
            _log.Info("Initializing");
            // The process id in the name gives each running instance its own event, for example
            // ExitRequest4120 for process 4120.
            var handleName = "ExitRequest" + Process.GetCurrentProcess().Id;
            // The event starts unsignaled; opening it by the same name and calling Set from
            // outside releases the wait.
            var exitCallHandle = new EventWaitHandle(false, EventResetMode.ManualReset, handleName);
            _log.Info("App shutdown monitor initialized");
            exitCallHandle.WaitOne();
        }
    }
}

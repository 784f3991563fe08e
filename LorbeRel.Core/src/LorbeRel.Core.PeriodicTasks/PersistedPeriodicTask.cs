using System;
using System.Threading.Tasks;

namespace LorbeRel.Core.PeriodicTasks
{
    /// <summary>
    /// Checks every check interval whether the task's own interval has passed since its last
    /// stored run, and runs it then; the last run survives restarts.
    /// </summary>
    public class PersistedPeriodicTask : IPeriodicTask
    {
        private readonly Guid _id;
        private readonly IPeriodicTask _checkTask;
        private readonly TimeSpan _interval;
        private readonly PeriodicTasksTimeManager _timeManager;

        public PersistedPeriodicTask(Guid id, IPeriodicTask checkTask, TimeSpan interval, PeriodicTasksTimeManager timeManager)
        {
            _id = id;
            _checkTask = checkTask;
            _interval = interval;
            _timeManager = timeManager;
        }

        public void Start(Func<Task> action)
        {
            _checkTask.Start(async () =>
            {
                var lastRun = _timeManager.LastRun(_id);
                if (lastRun.HasValue && DateTime.UtcNow - lastRun.Value < _interval)
                {
                    return;
                }

                _timeManager.SetLastRun(_id, DateTime.UtcNow);
                await action();
            });
        }

        public void Stop()
        {
            _checkTask.Stop();
        }
    }
}

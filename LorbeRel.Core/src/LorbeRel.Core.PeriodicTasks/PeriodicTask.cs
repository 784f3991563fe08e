/*
 * Start replaces any earlier timer and fires the action at once, then every interval; a tick
 * landing during a run is dropped, not queued.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LorbeRel.Core.PeriodicTasks
{
    /// <summary>
    /// Runs an action every interval on the thread pool; a run does not overlap the previous one.
    /// </summary>
    public class PeriodicTask : IPeriodicTask
    {
        private readonly TimeSpan _interval;
        private Timer _timer;
        private int _running;

        public PeriodicTask(TimeSpan interval)
        {
            _interval = interval;
        }

        public void Start(Func<Task> action)
        {
            Stop();
            _timer = new Timer(async _ =>
            {
                // Exchange returns the old flag, so only a tick that found 0 runs the action.
                if (Interlocked.Exchange(ref _running, 1) == 1)
                {
                    return;
                }

                try
                {
                    await action();
                }
                finally
                {
                    // In finally so a throwing action still frees later ticks.
                    Interlocked.Exchange(ref _running, 0);
                }
            }, null, TimeSpan.Zero, _interval);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}

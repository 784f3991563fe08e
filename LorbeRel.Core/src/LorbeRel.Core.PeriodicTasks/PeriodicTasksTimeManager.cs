/*
 * Reads and writes last-run times through ITimesStorage, serializing access with one lock per
 * manager.
 */
using System;
using System.Collections.Generic;

namespace LorbeRel.Core.PeriodicTasks
{
    /// <summary>
    /// Remembers when each persisted task last ran, in the given storage.
    /// </summary>
    public class PeriodicTasksTimeManager
    {
        private readonly ITimesStorage _storage;
        private readonly object _lock = new object();

        public PeriodicTasksTimeManager(ITimesStorage storage)
        {
            _storage = storage;
        }

        public DateTime? LastRun(Guid taskId)
        {
            lock (_lock)
            {
                // Null when the task has no stored time, such as before its first run.
                return _storage.GetPeriodicTasksTimes().TryGetValue(taskId, out var time) ? time : (DateTime?)null;
            }
        }

        public void SetLastRun(Guid taskId, DateTime time)
        {
            lock (_lock)
            {
                // Edits a copy, leaving the storage's own map untouched; {A:t1} with (B,t2) saves
                // {A:t1, B:t2}, and an existing id is overwritten.
                var times = new Dictionary<Guid, DateTime>(_storage.GetPeriodicTasksTimes());
                times[taskId] = time;
                _storage.SetPeriodicTasksTimes(times);
            }
        }
    }
}

/*
 * Storage for a map from task id to last run time, read and replaced as a whole.
 */
using System;
using System.Collections.Generic;

namespace LorbeRel.Core.PeriodicTasks
{
    public interface ITimesStorage
    {
        IDictionary<Guid, DateTime> GetPeriodicTasksTimes();

        void SetPeriodicTasksTimes(IDictionary<Guid, DateTime> times);
    }
}

/*
 * Stores periodic task times, keyed by task Guid, in the service settings. Both methods pass the
 * Guid-to-DateTime map straight through to the settings manager without copying or checking it.
 */
using System;
using System.Collections.Generic;
using LorbeRel.Core.PeriodicTasks;
using LorbeRel.Service.Settings;

namespace LorbeRel.Service.PeriodicTasks
{
    public class ServicePeriodicTasksTimesStorage : ITimesStorage
    {
        private readonly ISettingsManager _settings;

        public ServicePeriodicTasksTimesStorage(ISettingsManager settings)
        {
            _settings = settings;
        }

        public IDictionary<Guid, DateTime> GetPeriodicTasksTimes()
        {
            return _settings.GetPeriodicTasksTimes();
        }

        public void SetPeriodicTasksTimes(IDictionary<Guid, DateTime> times)
        {
            _settings.SetPeriodicTasksTimes(times);
        }
    }
}

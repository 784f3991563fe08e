/*
 * Contract for starting an async action on a schedule and stopping it again.
 */
using System;
using System.Threading.Tasks;

namespace LorbeRel.Core.PeriodicTasks
{
    public interface IPeriodicTask
    {
        void Start(Func<Task> action);

        void Stop();
    }
}

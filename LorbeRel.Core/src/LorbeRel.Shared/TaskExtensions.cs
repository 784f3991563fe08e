using System.Threading.Tasks;

namespace LorbeRel.Shared
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets a task run on without awaiting it; its failure is observed and dropped.
        /// </summary>
        public static void SafeIgnore(this Task task)
        {
            task?.ContinueWith(t => _ = t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}

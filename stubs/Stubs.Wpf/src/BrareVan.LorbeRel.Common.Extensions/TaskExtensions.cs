// Stands in for the maker's common library (BrareVan.LorbeRel.Common.Extensions): fire-and-forget tasks.
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace BrareVan.LorbeRel.Common.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets the task run on; a failure is logged, not thrown.
        /// </summary>
        public static void SafeIgnore(this Task task, ILogger logger = null)
        {
            task?.ContinueWith(t => logger?.LogError(t.Exception, "Ignored task failed"), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}

// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Dispatchers.IDispatcher): runs work on the UI thread.
using System;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Shell.Abstractions.Dispatchers
{
    public interface IDispatcher
    {
        /// <summary>
        /// The priority is a System.Windows.Threading.DispatcherPriority value; 9 is Normal.
        /// </summary>
        void Invoke(Action callback, int priority = 9);

        Task<bool?> InvokeWithResponseAsync(Func<bool?> callback, int priority = 9);

        Task<bool?> InvokeWithResponseAsync(Func<Task<bool?>> callback, int priority = 9);

        bool? InvokeWithResponse(Func<bool?> callback, int priority = 9);

        Task InvokeAsync(Func<Task> callback, int priority);

        Task InvokeAsync(Func<Task> callback);
    }
}

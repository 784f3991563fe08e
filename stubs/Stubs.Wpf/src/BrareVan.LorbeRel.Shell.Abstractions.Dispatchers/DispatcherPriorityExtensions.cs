// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Dispatchers): the WPF form of
// IDispatcher.Invoke, taking the System.Windows.Threading.DispatcherPriority the int priority stands for.
using System;
using System.Windows.Threading;

namespace BrareVan.LorbeRel.Shell.Abstractions.Dispatchers
{
    public static class DispatcherPriorityExtensions
    {
        public static void Invoke(this IDispatcher dispatcher, Action callback, DispatcherPriority priority)
        {
            dispatcher.Invoke(callback, (int)priority);
        }
    }
}

/*
 * Lets callers from any thread run callbacks on the WPF UI thread at a given priority. Each method
 * first asks GetDispatcherSafe for a dispatcher. When it gets one, it queues or marshals the
 * callback onto the UI thread. When it gets null, it runs the callback inline on the current
 * thread. The int priority is cast straight to DispatcherPriority, so it must hold a value of that
 * enum.
 */
using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
namespace LorbeRel.Application.Dispatchers;
public class UiDispatcher : IDispatcher, LorbeRel.Core.Interfaces.IDispatcher
{
    private static Dispatcher? GetDispatcherSafe()
    {
        var dispatcher = System.Windows.Application.Current?.Dispatcher;
        // Null means either no WPF Application exists or the caller is already on the UI thread;
        // in both cases callers run the callback directly, which avoids a synchronous self-Invoke.
        return (dispatcher == null || dispatcher.Thread == System.Threading.Thread.CurrentThread) ? null : dispatcher;
    }
    public void Invoke(Action callback, int priority)
    {
        var dispatcher = GetDispatcherSafe();
        if (dispatcher != null)
        {
            // BeginInvoke only queues the callback, so off the UI thread this returns before the
            // callback runs and its exceptions do not reach the caller.
            dispatcher.BeginInvoke(callback, (DispatcherPriority)priority);
        }
        else
        {
            callback();
        }
    }
    public async Task<bool?> InvokeWithResponseAsync(Func<bool?> callback, int priority)
    {
        var dispatcher = GetDispatcherSafe();
        return dispatcher is not null ? await dispatcher.InvokeAsync(callback, (DispatcherPriority)priority) : callback();
    }
    public async Task<bool?> InvokeWithResponseAsync(Func<Task<bool?>> callback, int priority)
    {
        var dispatcher = GetDispatcherSafe();
        // InvokeAsync yields a DispatcherOperation wrapping the callback's Task; the first await
        // gets that Task, the second its bool? result.
        return dispatcher is not null ? await await dispatcher.InvokeAsync(callback, (DispatcherPriority)priority) : await callback();
    }
    public bool? InvokeWithResponse(Func<bool?> callback, int priority)
    {
        var dispatcher = GetDispatcherSafe();
        // Dispatcher.Invoke blocks the calling thread until the callback finishes on the UI
        // thread.
        return dispatcher == null ? callback() : dispatcher.Invoke(callback, (DispatcherPriority)priority);
    }
    public async Task InvokeAsync(Func<Task> callback, int priority)
    {
        var dispatcher = GetDispatcherSafe();
        if (dispatcher != null)
        {
            // Invoke runs the callback synchronously up to its first await and returns its Task,
            // which is then awaited off the caller's context.
            await dispatcher.Invoke(callback, (DispatcherPriority)priority)
                .ConfigureAwait(false);
        }
        else
        {
            await callback()
                .ConfigureAwait(false);
        }
    }
    public Task InvokeAsync(Func<Task> callback)
    {
        var priority = (int)System.Windows.Threading.DispatcherPriority.Normal;
        return InvokeAsync(callback, priority);
    }
}

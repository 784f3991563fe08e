/*
 * Relays the WPF application's Deactivated event and the dispatcher's ShutdownStarted event
 * through IApplicationEvents, passing the original sender and arguments on unchanged.
 */
using System;
using LorbeRel.Core.Contracts.Interfaces.Application;

namespace LorbeRel.Application;

public class ApplicationEvents : IApplicationEvents, IDisposable
{
    public event EventHandler? Deactivated;

    public event EventHandler? ShutdownStarted;

    public ApplicationEvents()
    {
        // The constructor dereferences Application.Current, so an instance can only be built once
        // a WPF application exists.
        System.Windows.Application.Current.Deactivated += OnDeactivated;
        System.Windows.Application.Current.Dispatcher.ShutdownStarted += OnShutdownStarted;
    }

    public void Dispose()
    {
        // Detaching matters because the application's events keep references to these handlers,
        // and through them to this instance.
        System.Windows.Application.Current.Deactivated -= OnDeactivated;
        System.Windows.Application.Current.Dispatcher.ShutdownStarted -= OnShutdownStarted;
    }

    private void OnDeactivated(object? sender, EventArgs args) => Deactivated?.Invoke(sender, args);

    private void OnShutdownStarted(object? sender, EventArgs args) => ShutdownStarted?.Invoke(sender, args);
}

namespace LorbeRel.Configuration.Ioc.UI;

/// <summary>
/// The UI thread's synchronization context, kept when the shell starts, for the event bus's UI queue.
/// </summary>
public static class ShellSynchronizationContext
{
    public static SynchronizationContext? Current { get; private set; }

    /// <summary>
    /// Call on the UI thread.
    /// </summary>
    public static void Capture() => Current = SynchronizationContext.Current;
}

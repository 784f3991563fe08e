/*
 * Holds a value that arrives later. Invoke queues actions until Initialize stores the value,
 * drains the queue under the lock and runs them; after that, Invoke runs each action at once.
 */
namespace LorbeRel.Shared;

/// <summary>
/// A value that arrives later: actions given before it arrives run when it does.
/// </summary>
public sealed class Deferred<T>
{
    private readonly object _lock = new();
    private readonly List<Action<T>> _pending = new();
    private T? _value;
    private bool _initialized;

    public void Initialize(T value)
    {
        Action<T>[] pending;
        lock (_lock)
        {
            _value = value;
            _initialized = true;
            pending = _pending.ToArray();
            _pending.Clear();
        }

        // Queued actions run outside the lock, so concurrent Invoke calls are not blocked while
        // they run.
        foreach (var action in pending)
        {
            action(value);
        }
    }

    public void Invoke(Action<T> action)
    {
        lock (_lock)
        {
            if (!_initialized)
            {
                _pending.Add(action);
                return;
            }
        }

        action(_value!);
    }
}

using System.Collections.Generic;

namespace LorbeRel.Application.Collections.Interfaces;

/// <summary>
/// One group of a grouped collection: its key and its items.
/// </summary>
public interface IObservableGroup<out TKey, out T> : IReadOnlyCollection<T>
{
    TKey Key { get; }
}

/*
 * Holds one group built by GroupedObservableCollection: its items are copied once at construction,
 * and its key never changes.
 */
using System.Collections.ObjectModel;
using LorbeRel.Application.Collections.Interfaces;

namespace LorbeRel.Application.Collections;

public class ObservableGroup<TKey, T> : ObservableCollection<T>, IObservableGroup<TKey, T>
{
    public ObservableGroup(TKey key, IEnumerable<T> items) : base(items)
    {
        Key = key;
    }

    public TKey Key { get; }
}

using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LorbeRel.Application.Collections;

/// <summary>
/// The items of Source grouped by a key, in the order the keys first appear; the groups follow every change
/// of Source.
/// </summary>
public class GroupedObservableCollection<TKey, T> : ObservableCollection<ObservableGroup<TKey, T>>
{
    private readonly Func<T, TKey> _keySelector;

    public GroupedObservableCollection(Func<T, TKey> keySelector, ObservableCollection<T> source = null)
    {
        _keySelector = keySelector;
        Source = source ?? new ObservableCollection<T>();
        Source.CollectionChanged += OnSourceChanged;
        Regroup();
    }

    public ObservableCollection<T> Source { get; }

    private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e) => Regroup();

    private void Regroup()
    {
        Clear();
        foreach (var group in Source.GroupBy(_keySelector))
        {
            Add(new ObservableGroup<TKey, T>(group.Key, group));
        }
    }
}

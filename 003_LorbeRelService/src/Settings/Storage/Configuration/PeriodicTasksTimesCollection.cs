/*
 * Configuration collection of periodic task timestamps under the PeriodicTasksTime tag. Entries
 * are keyed by each element's Guid, so a task id maps to one key.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

[ConfigurationCollection(typeof(PeriodicTasksTimeElement), AddItemName = "PeriodicTasksTime")]
internal class PeriodicTasksTimesCollection: ConfigurationElementCollection, IEnumerable<PeriodicTasksTimeElement>
{
    /// <summary>
    /// Writes entries under the same tag the attribute reads them by (a new collection otherwise writes "add").
    /// </summary>
    public PeriodicTasksTimesCollection()
    {
        AddElementName = "PeriodicTasksTime";
    }

    public void Add(PeriodicTasksTimeElement element)
    {
        BaseAdd(element);
    }

    public void Clear()
    {
        base.BaseClear();
    }
    
    /// <summary>
    /// Adds elements in sequence order through BaseAdd, one at a time. An empty sequence leaves the
    /// collection unchanged.
    /// </summary>
    public void AddRange(IEnumerable<PeriodicTasksTimeElement> elements)
    {
        foreach (var element in elements)
        {
            BaseAdd(element);
        }
    }

    protected override ConfigurationElement CreateNewElement()
    {
        return new PeriodicTasksTimeElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        var context = (PeriodicTasksTimeElement)element;
        return context.Key;
    }

    /// <summary>
    /// Explicit generic enumerator that indexes from 0 to Count - 1 and casts each element. A
    /// foreach on the concrete type binds to the base non-generic enumerator instead.
    /// </summary>
    IEnumerator<PeriodicTasksTimeElement> IEnumerable<PeriodicTasksTimeElement>.GetEnumerator()
    {
        for (int i = 0; i < Count; i++)
        {
            yield return (PeriodicTasksTimeElement)BaseGet(i);
        }
    }
}

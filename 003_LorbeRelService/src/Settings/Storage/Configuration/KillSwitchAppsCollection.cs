/*
 * Configuration collection of kill switch application entries, read and written under the app tag.
 * Add, AddRange and Clear wrap the protected base operations.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

[ConfigurationCollection(typeof(KillSwitchAppElement), AddItemName = "app")]
internal class KillSwitchAppsCollection : ConfigurationElementCollection, IEnumerable<KillSwitchAppElement>
{
    /// <summary>
    /// Writes entries under the same tag the attribute reads them by (a new collection otherwise writes "add").
    /// </summary>
    public KillSwitchAppsCollection()
    {
        AddElementName = "app";
    }

    public void Add(KillSwitchAppElement element)
    {
        base.BaseAdd(element);
    }

    public void Clear()
    {
        base.BaseClear();
    }
    
    public void AddRange(IEnumerable<KillSwitchAppElement> elements)
    {
        foreach (var element in elements)
        {
            BaseAdd(element);
        }
    }

    /// <summary>
    /// Supplies a blank KillSwitchAppElement for each app tag the configuration system reads.
    /// </summary>
    protected override ConfigurationElement CreateNewElement()
    {
        return new KillSwitchAppElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        return (KillSwitchAppElement)element;
    }
    
    /// <summary>
    /// Yields elements by index from 0 to Count - 1, casting each one, so LINQ over this collection
    /// gets KillSwitchAppElement values.
    /// </summary>
    IEnumerator<KillSwitchAppElement> IEnumerable<KillSwitchAppElement>.GetEnumerator()
    {
        for (int i = 0; i < Count; i++)
        {
            yield return (KillSwitchAppElement)base.BaseGet(i);
        }
    }
}

/*
 * Configuration collection of split tunneling application entries, read and written under the
 * splittunnelingApp tag. Add, AddRange and Clear expose the protected base operations.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

[ConfigurationCollection(typeof(SplitTunnelingAppElement), AddItemName = "splittunnelingApp")]
internal class SplitTunnelingAppCollection : ConfigurationElementCollection, IEnumerable<SplitTunnelingAppElement>
{
    /// <summary>
    /// Writes entries under the same tag the attribute reads them by (a new collection otherwise writes "add").
    /// </summary>
    public SplitTunnelingAppCollection()
    {
        AddElementName = "splittunnelingApp";
    }

    public void Add(SplitTunnelingAppElement element)
    {
        base.BaseAdd(element);
    }

    public void Clear()
    {
        base.BaseClear();
    }
    
    public void AddRange(IEnumerable<SplitTunnelingAppElement> elements)
    {
        foreach (var element in elements)
        {
            BaseAdd(element);
        }
    }

    /// <summary>
    /// Gives the configuration system a blank SplitTunnelingAppElement to fill for each
    /// splittunnelingApp tag it reads.
    /// </summary>
    protected override ConfigurationElement CreateNewElement()
    {
        return new SplitTunnelingAppElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        return (SplitTunnelingAppElement)element;
    }
    
    /// <summary>
    /// Indexes from 0 to Count - 1 and casts each stored element, so LINQ over this collection
    /// yields SplitTunnelingAppElement values. A foreach on the concrete type uses the base
    /// non-generic enumerator.
    /// </summary>
    IEnumerator<SplitTunnelingAppElement> IEnumerable<SplitTunnelingAppElement>.GetEnumerator()
    {
        for (int i = 0; i < Count; i++)
        {
            yield return (SplitTunnelingAppElement)base.BaseGet(i);
        }
    }
}

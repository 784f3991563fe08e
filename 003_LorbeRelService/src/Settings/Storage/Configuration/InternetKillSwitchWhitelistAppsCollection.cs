/*
 * Configuration collection of internet kill switch whitelist entries, read and written under the
 * whitelistApp tag. Entries are keyed by path, so two entries with the same path share one key.
 * Add, AddRange and Clear pass through to the protected base operations.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

[ConfigurationCollection(typeof(InternetKillSwitchWhitelistAppElement), AddItemName = "whitelistApp")]
internal class InternetKillSwitchWhitelistAppsCollection: ConfigurationElementCollection, IEnumerable<InternetKillSwitchWhitelistAppElement>
{
    /// <summary>
    /// Writes entries under the same tag the attribute reads them by (a new collection otherwise writes "add").
    /// </summary>
    public InternetKillSwitchWhitelistAppsCollection()
    {
        AddElementName = "whitelistApp";
    }

    public void Add(InternetKillSwitchWhitelistAppElement element)
    {
        base.BaseAdd(element);
    }

    public void Clear()
    {
        base.BaseClear();
    }

    public void AddRange(IEnumerable<InternetKillSwitchWhitelistAppElement> elements)
    {
        foreach (var element in elements)
        {
            BaseAdd(element);
        }
    }
    
    /// <summary>
    /// The configuration system calls this for each whitelistApp element it reads, to get an empty
    /// element that it fills from the XML attributes.
    /// </summary>
    protected override ConfigurationElement CreateNewElement()
    {
        return new InternetKillSwitchWhitelistAppElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        var appElement = (InternetKillSwitchWhitelistAppElement)element;
        return appElement.Path;
    }
    
    /// <summary>
    /// Walks indexes 0 to Count - 1 and casts each stored element. This gives typed enumeration
    /// through the generic interface, while a foreach on the concrete type uses the base
    /// non-generic enumerator.
    /// </summary>
    IEnumerator<InternetKillSwitchWhitelistAppElement> IEnumerable<InternetKillSwitchWhitelistAppElement>.GetEnumerator()
    {
        for (int i = 0; i < Count; i++)
        {
            yield return (InternetKillSwitchWhitelistAppElement)base.BaseGet(i);
        }
    }
}

/*
 * Configuration collection of per-user proxy settings, read and written under the
 * userProxySettings tag. Add, AddRange and Clear wrap the protected base operations.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

[ConfigurationCollection(typeof(UserProxySettingStoreElement), AddItemName = "userProxySettings")]
internal class UserProxySettingStoreCollection : ConfigurationElementCollection, IEnumerable<UserProxySettingStoreElement>
{
    /// <summary>
    /// Writes entries under the same tag the attribute reads them by (a new collection otherwise writes "add").
    /// </summary>
    public UserProxySettingStoreCollection()
    {
        AddElementName = "userProxySettings";
    }

    /// <summary>
    /// Explicit typed enumerator that walks indexes 0 to Count - 1 and casts each stored element,
    /// so LINQ sees UserProxySettingStoreElement values. A foreach on the concrete type binds to
    /// the base non-generic GetEnumerator.
    /// </summary>
    IEnumerator<UserProxySettingStoreElement> IEnumerable<UserProxySettingStoreElement>.GetEnumerator()
    {
        for (var i = 0; i < Count; i++)
        {
            yield return (UserProxySettingStoreElement)base.BaseGet(i);
        }
    }

    public void Add(UserProxySettingStoreElement element)
    {
        base.BaseAdd(element);
    }

    public void Clear()
    {
        base.BaseClear();
    }

    public void AddRange(IEnumerable<UserProxySettingStoreElement> elements)
    {
        foreach (var element in elements)
        {
            BaseAdd(element);
        }
    }

    /// <summary>
    /// Supplies a blank element for each userProxySettings tag the configuration system reads.
    /// </summary>
    protected override ConfigurationElement CreateNewElement()
    {
        return new UserProxySettingStoreElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        return (UserProxySettingStoreElement)element;
    }
}

/*
 * Configuration collection of ignored-exception entries, keyed by name. It has no
 * ConfigurationCollection attribute and sets no AddElementName, so its entries use the base
 * class's default add tag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

internal class IgnoredExceptionsCollection: ConfigurationElementCollection, IEnumerable<IgnoredExceptionElement>
{
    public void Add(IgnoredExceptionElement element)
    {
        base.BaseAdd(element);
    }

    public void Clear()
    {
        base.BaseClear();
    }
    
    public void AddRange(IEnumerable<IgnoredExceptionElement> elements)
    {
        foreach (var element in elements)
        {
            BaseAdd(element);
        }
    }

    protected override ConfigurationElement CreateNewElement()
    {
        return new IgnoredExceptionElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        var ignoredExceptionElement = (IgnoredExceptionElement)element;
        return ignoredExceptionElement.Name;
    }
    
    /// <summary>
    /// Explicit implementation so that LINQ sees typed elements. A foreach over the concrete type
    /// still binds to the base class's public non-generic GetEnumerator and yields object.
    /// </summary>
    IEnumerator<IgnoredExceptionElement> IEnumerable<IgnoredExceptionElement>.GetEnumerator()
    {
        for (int i = 0; i < Count; i++)
        {
            yield return (IgnoredExceptionElement)base.BaseGet(i);
        }
    }
}

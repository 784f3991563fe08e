/*
 * One ignored-exception entry in the configuration file, stored as a required name attribute that
 * also serves as the element's key.
 */
using System.Configuration;

namespace LorbeRel.Service.Settings.Storage.Configuration;

internal class IgnoredExceptionElement: ConfigurationElement
{
    [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
    public string Name
    { 
        get
        {
            return (string)this["name"];
        }
        set
        {
            this["name"] = value;
        }
    }
}

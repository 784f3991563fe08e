/*
 * Extends Json.NET's default resolver so that properties with a non-public setter are set during
 * deserialization instead of being skipped.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace LorbeRel.Core.JsonContractResolver
{
    /// <summary>
    /// Lets Json.NET write properties that have a private setter.
    /// </summary>
    public class PrivateSetterContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            // Only properties the base marked as not writable are checked; fields and already
            // writable properties stay as the base left them.
            if (!property.Writable && member is PropertyInfo propertyInfo)
            {
                // GetSetMethod(true) also finds non-public setters; a get-only property has none
                // and stays read-only.
                property.Writable = propertyInfo.GetSetMethod(true) != null;
            }

            return property;
        }
    }
}

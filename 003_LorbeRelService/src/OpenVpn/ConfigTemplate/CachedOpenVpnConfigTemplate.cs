/*
 * Keeps another template's text in a shared Cache. The key is the wrapped template's runtime type
 * name, and the wrapped Read is handed to Cache.Fetch as the loader for that key.
 */
using System.Threading.Tasks;
using LorbeRel.Core.Common;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate
{
    public sealed class CachedOpenVpnConfigTemplate : IOpenVpnConfigTemplate
    {
        private readonly Cache _cache;
        private readonly IOpenVpnConfigTemplate _template;

        public CachedOpenVpnConfigTemplate(Cache cache, IOpenVpnConfigTemplate template)
        {
            _cache = cache;
            _template = template;
        }

        public async Task<string> Read()
        {
            // Because the key is the type's full name, two instances that wrap the same template
            // type share one cache entry, whatever paths they read from.
            return await _cache.Fetch(_template.GetType().FullName,
                async () => await _template.Read()
            );
        }

    }
}

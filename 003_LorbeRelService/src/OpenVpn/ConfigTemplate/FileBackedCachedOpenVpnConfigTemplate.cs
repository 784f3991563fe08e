/*
 * Puts a Cache in front of the file-backed template. Read passes the file-backed Read to
 * Cache.Fetch as the loader for the injected key. Update rewrites the file from its source and
 * then drops that key.
 */
using System.Threading.Tasks;
using LorbeRel.Core.Common;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate
{
    public sealed class FileBackedCachedOpenVpnConfigTemplate : IOpenVpnConfigTemplate
    {
        private readonly Cache _cache;
        private readonly FileBackedOpenVpnConfigTemplate _persistedTemplate;
        private readonly IScalar<string> _key;

        public FileBackedCachedOpenVpnConfigTemplate(
            Cache cache, 
            FileBackedOpenVpnConfigTemplate template,
            IScalar<string> cacheKey)
        {
            _cache = cache;
            _persistedTemplate = template;
            _key = cacheKey;
        }

        /// <summary>
        /// The write runs first and the invalidation second. A failed write therefore leaves the
        /// old cached text in place, and after a successful write the next Read loads again through
        /// the file-backed template.
        /// </summary>
        public async Task Update()
        {
            await _persistedTemplate.Write();
            _cache.Invalidate(_key.Value());
        }

        public async Task<string> Read()
        {
            return await _cache.Fetch(_key.Value(),
                async () => await _persistedTemplate.Read()
            );
        }
    }
}

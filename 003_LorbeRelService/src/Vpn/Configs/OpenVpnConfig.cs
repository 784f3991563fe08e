/*
 * Produces an OpenVPN config for a connection by filling a template with the server IP and
 * protocol. Build maps the proxy protocol to the core protocol and first tries a remote template
 * chain. A core exception from that chain sends Build to a local fallback chain instead. The
 * remote chain puts a protocol-keyed cache over a file-backed template, which wraps a remote
 * template built from the downloader and a protocol URI. The fallback chain puts a cache over a
 * default template read from a protocol-specific fallback path. Both chains end in a
 * TempOpenVpnConfig whose Create result is returned.
 */
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Common;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Infrastructure.Downloads;
using LorbeRel.Resources.Properties;
using LorbeRel.Service.OpenVpn.ConfigTemplate;
using LorbeRel.Service.OpenVpn.ConfigTemplate.Common;
using LorbeRel.Service.OpenVpn.Configs;
using LorbeRel.Service.VpnService;

namespace LorbeRel.Service.Vpn.Configs
{
    public class OpenVpnConfig : IVpnConfig
    {
        private readonly FileDownloader _fileDownloader;
        private readonly Cache _cache;

        /// <summary>
        /// Each build replaces this field, so it holds only the most recent temp config; concurrent
        /// Build calls on one instance overwrite each other's reference.
        /// </summary>
        private TempOpenVpnConfig _tempOpenVpnConfig;

        private readonly ProxyContractsMapper _mapper;
        public string AdapterDescription => "TAP-LorbeRel Windows Adapter";

        /// <summary>
        /// Reading this property always throws, so callers must not ask an OpenVPN config for its
        /// adapter name.
        /// </summary>
        public string AdapterName => throw new System.NotImplementedException(Exceptions.AdapterNameNotUsedWithOpenVpn);

        private readonly ILog _log = LogProvider.GetLogger("Program");

        public OpenVpnConfig(
            FileDownloader fileDownloader,
            Cache cache,
            ProxyContractsMapper mapper
        )
        {
            _fileDownloader = fileDownloader;
            _cache = cache;

            _mapper = mapper;
        }

        /// <summary>
        /// Only LorbeRelCoreException triggers the fallback to the local template. Any other
        /// exception from the remote path reaches the caller.
        /// </summary>
        public async Task<string> Build(VpnConnectionProxy connection)
        {
            var ipAddress = connection.ServerIp;
            var protocol = _mapper.Map(connection.VpnProtocol);
            try
            {
                // The await sits inside the try, so failures raised asynchronously by the remote
                // chain are caught as well.
                return await CreateRemoteOpenVpnConfig(ipAddress, protocol);
            }
            catch (LorbeRelCoreException e)
            {
                _log.Warn($"Failed to create remote OpenVPN config {e}");
                // The fallback call is not guarded, so any failure here reaches the caller.
                return await CreateOpenVpnConfig(ipAddress, protocol);
            }
        }

        private async Task<string> CreateRemoteOpenVpnConfig(string ipAddress, VpnProtocol protocol)
        {
            var xmlConfig = new OpenVpnXmlConfig(ipAddress, protocol);
            // The layers are built innermost first: downloader and URI, then file path, then cache
            // with key, and finally the templated config with the XML settings.
            var openVpnTemplatedConfig = new OpenVpnTemplatedConfig(
                xmlConfig,
                new FileBackedCachedOpenVpnConfigTemplate(
                    _cache,
                    new FileBackedOpenVpnConfigTemplate(
                        new TemplatePathByVpnProtocol(protocol),
                        new RemoteOpenVpnConfigTemplate(
                            _fileDownloader,
                            new TemplateUriByVpnProtocol(protocol)
                        )
                    ),
                    new TemplateCacheKeyByVpnProtocol(protocol)
                )
            );

            _tempOpenVpnConfig = new TempOpenVpnConfig(openVpnTemplatedConfig);
            return await _tempOpenVpnConfig.Create();
        }

        private async Task<string> CreateOpenVpnConfig(string ipAddress, VpnProtocol protocol)
        {
            var xmlConfig = new OpenVpnXmlConfig(ipAddress, protocol);
            var openVpnTemplatedConfig = new OpenVpnTemplatedConfig(
                xmlConfig,
                new CachedOpenVpnConfigTemplate(
                    _cache,
                    new DefaultOpenVpnConfigTemplate(
                        new TemplateFallbackPathByVpnProtocol(protocol)
                    )
                )
            );

            _tempOpenVpnConfig = new TempOpenVpnConfig(openVpnTemplatedConfig);
            return await _tempOpenVpnConfig.Create();
        }
    }
}

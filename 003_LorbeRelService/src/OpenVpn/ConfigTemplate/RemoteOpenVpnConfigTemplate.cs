/*
 * Downloads a template through FileDownloader from the address that the injected scalar gives. The
 * download stops after one minute, and network failures are mapped to core exceptions.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Core.Common;
using LorbeRel.Core.Errors;
using LorbeRel.Infrastructure.Downloads;
using LorbeRel.Infrastructure.Errors;
using LorbeRel.Resources.Properties;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate
{
    public sealed class RemoteOpenVpnConfigTemplate : IOpenVpnConfigTemplate
    {
        private readonly IScalar<string> _templateUri;
        private readonly FileDownloader _downloader;

        public RemoteOpenVpnConfigTemplate(FileDownloader downloader, IScalar<string> templateUri)
        {
            _downloader = downloader;
            _templateUri = templateUri;
        }

        public async Task<string> Read()
        {
            try
            {
                // The token source cancels itself one minute after it is created. It is disposed
                // only after the awaited download completes or throws.
                using (var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMinutes(1)))
                {
                    return await _downloader.GetFileContentAsync(_templateUri.Value(), cancellationTokenSource.Token);
                }
            }
            catch (Exception e) when(e is NoInternetException)
            {
                // The NoInternetException filter is tested first, so that error gets this message
                // even when IsApiCommunicationException would also accept it.
                throw new LorbeRelCoreException("Failed to read config. No internet.", e);
            }
            catch (Exception e) when(e.IsApiCommunicationException())
            {
                // Exceptions that neither filter accepts propagate unchanged.
                throw new LorbeRelCoreException(Exceptions.CouldNotDownloadConfigFile, e);
            }
        }
    }
}

/*
 * Downloads the config document from a fixed location and parses it as a JSON object of string
 * values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Infrastructure.Downloads;
using LorbeRel.Shared;
using Newtonsoft.Json;

namespace LorbeRel.Service.RemoteConfig
{
    public class RemoteConfigProvider : IRemoteConfigProvider
    {
        private readonly FileDownloader _fileDownload;
        private readonly string _remoteConfigLocation;

        public RemoteConfigProvider(FileDownloader fileDownload, string remoteConfigLocation)
        {
            _fileDownload = fileDownload;
            _remoteConfigLocation = remoteConfigLocation;
        }

        public async Task<ConfigResponse> GetRemoteConfigAsync()
        {
            var content = await _fileDownload.GetFileContentAsync(_remoteConfigLocation);
            // Malformed JSON throws here, and content of null gives a null Configuration. The
            // caller treats both as a failed remote fetch.
            var config = JsonConvert.DeserializeObject<Dictionary<string, string>>(content);

            return new ConfigResponse
            {
                Configuration = config
            };
        }
    }
}

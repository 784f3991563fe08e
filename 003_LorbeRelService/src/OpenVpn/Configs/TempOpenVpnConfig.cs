/*
 * Writes the rendered config to a fixed file in the configs folder under CommonApplicationData.
 * Create reads the full text from the injected config first, then writes the file and returns its
 * path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Resources.Properties;
using LorbeRel.Service.Application;

namespace LorbeRel.Service.OpenVpn.Configs
{
    public class TempOpenVpnConfig
    {
        private readonly IOpenVpnConfig _config;

        public TempOpenVpnConfig(IOpenVpnConfig config)
        {
            _config = config;
        }

        public async Task<string> Create()
        {
            // The config is read before the try, so failures while rendering propagate unwrapped
            // and no file is touched.
            var config = await _config.Read();

            try
            {
                var location = GetConfigFilePath();

                // CreateText overwrites any previous file, so each call replaces the last config
                // at the same path.
                using (var fileWriter = File.CreateText(location))
                {
                    await fileWriter.WriteAsync(config);
                }

                return location;
            }
            catch (IOException e)
            {
                // Only IOException is wrapped. UnauthorizedAccessException does not derive from it
                // and propagates as is.
                throw new LorbeRelServiceException(Exceptions.FailedToWriteOpenVpnConfigurationFileToDisk, e);
            }
        }

        /// <summary>
        /// Path is CommonApplicationData\LorbeRel\configs\openvpn-config; the folder is created
        /// when it is missing.
        /// </summary>
        private static string GetConfigFilePath()
        {
            var exportDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "LorbeRel",
                "configs");

            // The existence check only skips CreateDirectory when the folder is already there;
            // CreateDirectory also builds any missing parent folders.
            if (!Directory.Exists(exportDirectory))
            {
                Directory.CreateDirectory(exportDirectory);
            }

            return Path.Combine(exportDirectory, "openvpn-config");
        }
    }
}

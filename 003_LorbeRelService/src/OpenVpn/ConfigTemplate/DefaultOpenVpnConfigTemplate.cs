/*
 * Reads a template as text from the file path that the injected scalar supplies. Failures to
 * access the file become a core exception whose message names the path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LorbeRel.Core.Common;
using LorbeRel.Core.Errors;
using LorbeRel.Resources.Properties;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate
{
    public sealed class DefaultOpenVpnConfigTemplate : IOpenVpnConfigTemplate
    {
        private readonly IScalar<string> _templatePath;

        public DefaultOpenVpnConfigTemplate(IScalar<string> templatePath)
        {
            _templatePath = templatePath;
        }

        public async Task<string> Read()
        {
            try
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // a missing file is wrapped here too. Each catch calls Value again, so the message
                // shows whatever path Value returns at that moment.
                using (var reader = File.OpenText(_templatePath.Value()))
                {
                    return await reader.ReadToEndAsync();
                }
            }
            catch (IOException e)
            {
                throw new LorbeRelCoreException(string.Format(Exceptions.FailedToReadFile, _templatePath.Value()), e);
            }
            catch (UnauthorizedAccessException e)
            {
                // Only these two exception types are wrapped; anything else, such as an exception
                // thrown inside Value before the file opens, propagates unchanged.
                throw new LorbeRelCoreException(string.Format(Exceptions.FailedToReadFile, _templatePath.Value()), e);
            }
        }
    }
}

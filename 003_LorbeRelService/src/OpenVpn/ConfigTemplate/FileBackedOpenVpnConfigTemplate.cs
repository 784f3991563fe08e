/*
 * Keeps a local copy of a template on disk, filled from an inner template. Read returns the file's
 * text when the file exists; otherwise it fetches from the inner template, saves the text and
 * returns it. Write always fetches again and overwrites. Both wrap IOException and
 * UnauthorizedAccessException in a core exception, each with its own read or write message.
 * Exceptions of other types, including those from the inner template, pass through unchanged.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LorbeRel.Core.Common;
using LorbeRel.Core.Errors;
using LorbeRel.Resources.Properties;
using LorbeRel.Shared;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate
{
    public sealed class FileBackedOpenVpnConfigTemplate : IOpenVpnConfigTemplate
    {
        private readonly IScalar<string> _templatePath;
        private readonly IOpenVpnConfigTemplate _template;

        public FileBackedOpenVpnConfigTemplate(IScalar<string> templatePath, IOpenVpnConfigTemplate template)
        {
            _templatePath = templatePath;
            _template = template;
        }
        
        public async Task<string> Read()
        {
            try
            {
                // On a first run with no file, the fallback write also runs inside this try, so
                // its disk errors surface with the read message, not the write one.
                return File.Exists(_templatePath.Value()) ? 
                    await ReadTemplateFromFile() : 
                    await WriteTemplateToFile();
            }
            catch (UnauthorizedAccessException e)
            {
                throw new LorbeRelCoreException(Exceptions.CouldNotReadTemplateFile, e);
            }
            catch (IOException e)
            {
                throw new LorbeRelCoreException(Exceptions.CouldNotReadTemplateFile, e);
            }
        }

        public async Task<string> Write()
        {
            try
            {
                return await WriteTemplateToFile();
            }
            catch (UnauthorizedAccessException e)
            {
                throw new LorbeRelCoreException(Exceptions.CouldNotWriteTemplateFile, e);
            }
            catch (IOException e)
            {
                throw new LorbeRelCoreException(Exceptions.CouldNotWriteTemplateFile, e);
            }
        }
        
        private async Task<string> WriteTemplateToFile()
        {
            // Creates any missing parent folders before CreateText, which would otherwise fail
            // with DirectoryNotFoundException on a fresh machine.
            PathExtensions.EnsureDirectoryExists(Path.GetDirectoryName(_templatePath.Value()));
            // The content is fetched before File.CreateText opens the file, because CreateText
            // truncates an existing file. If the inner Read throws, the previous copy stays
            // intact.
            var templateContent = await _template.Read();

            using (var fileWriter = File.CreateText(_templatePath.Value()))
            {
                await fileWriter.WriteAsync(templateContent);
                // Returns the same text that was just written, so callers need not read the file
                // back.
                return templateContent;
            }
        }

        private async Task<string> ReadTemplateFromFile()
        {
            using (var templateReader = File.OpenText(_templatePath.Value()))
            {
                return await templateReader.ReadToEndAsync();
            }
        }
    }
}

/*
 * Persists the configuration set as one JSON object in a single file and reads it back. Write
 * serializes only the dictionary, not the wrapper, which is the shape GetLocalConfig reads.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace LorbeRel.Service.RemoteConfig
{
    public sealed class LocalConfigManager : ILocalConfigManager
    {
        private readonly string _file;
        private readonly JsonSerializer _serializer;

        public LocalConfigManager(string file)
        {
            _file = file;
            _serializer = new JsonSerializer();
        }

        public void Write(ConfigResponse entity)
        {
            EnsureDirectoryExists(Path.GetDirectoryName(_file));
            // File.CreateText truncates an existing file, so each write replaces the whole
            // previous config.
            using (var sw = File.CreateText(_file))
            {
                _serializer.Serialize(sw, entity.Configuration);
            }
        }

        /// <summary>
        /// A missing file, content that deserializes to null, and malformed JSON each come out as
        /// an IOException, so callers see one exception type for these cases.
        /// </summary>
        public ConfigResponse GetLocalConfig()
        {
            if (!File.Exists(_file))
            {
                throw new IOException("Cache file is not found");
            }

            using (var sr = File.OpenText(_file))
            using (var reader = new JsonTextReader(sr))
            {
                try
                {
                    var deserializedObject = _serializer.Deserialize<Dictionary<string, string>>(reader);
                    if (deserializedObject == null)
                    {
                        throw new IOException("Cache file is empty");
                    }

                    return new ConfigResponse
                    {
                        Configuration = deserializedObject
                    };
                }
                catch (JsonException e)
                {
                    // The JSON error is kept as the inner exception.
                    throw new IOException("Failed to load entities from cache", e);
                }
            }
        }

        private static void EnsureDirectoryExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }
    }
}

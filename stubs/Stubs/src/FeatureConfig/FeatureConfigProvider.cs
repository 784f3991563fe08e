// Stand-in for the FeatureConfig library: a feature config downloaded as JSON through the resiliency
// handler, kept in a cache file, read from the cache when the download fails.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using FeatureConfig.Interfaces;
using Newtonsoft.Json.Linq;

namespace FeatureConfig
{
    public class FeatureConfigProvider : IFeatureConfigProvider
    {
        private readonly string _path;
        private readonly string _cacheFile;
        private readonly IResiliencyHandler _handler;
        private readonly TimeSpan _refreshTimeSpan;
        private readonly Action<string> _log;
        private JObject _values;
        private DateTime _loadedAt;

        public FeatureConfigProvider(string path, string cacheFile, IResiliencyHandler handler, TimeSpan refreshTimeSpan, Action<string> log)
        {
            _path = path;
            _cacheFile = cacheFile;
            _handler = handler;
            _refreshTimeSpan = refreshTimeSpan;
            _log = log;
        }

        public async Task<T> GetValue<T>(string key, T defaultValue)
        {
            if (_values == null || DateTime.UtcNow - _loadedAt > _refreshTimeSpan)
            {
                await Refresh();
            }

            var token = _values?[key];
            return token == null ? defaultValue : token.ToObject<T>();
        }

        public async Task Refresh()
        {
            _loadedAt = DateTime.UtcNow;
            try
            {
                using (var cancellation = new CancellationTokenSource(TimeSpan.FromSeconds(30)))
                {
                    var content = await _handler.GetContentAsync(_path, cancellation.Token);
                    _values = JObject.Parse(content);
                }

                if (_cacheFile != null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_cacheFile));
                    File.WriteAllText(_cacheFile, _values.ToString());
                }
            }
            catch (Exception e)
            {
                _log?.Invoke($"Feature config {_path} not downloaded: {e.Message}");
                _values = _cacheFile != null && File.Exists(_cacheFile) ? JObject.Parse(File.ReadAllText(_cacheFile)) : new JObject();
            }
        }
    }
}

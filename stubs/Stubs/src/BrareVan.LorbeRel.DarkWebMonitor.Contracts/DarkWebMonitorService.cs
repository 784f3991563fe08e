// Stands in for the maker's dark web monitor library (BrareVan.LorbeRel.DarkWebMonitor), whose server can't be had: it
// keeps whether monitoring is on, the monitored addresses and the leaks found for addresses in a local file (its
// path set by a setting) and answers from it: the leaks of the monitored addresses. It reaches no network.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BrareVan.LorbeRel.DarkWebMonitor.Contracts
{
    public class DarkWebMonitorService : IDarkWebMonitor
    {
        private readonly string _filePath;

        public DarkWebMonitorService(string filePath)
        {
            _filePath = filePath;
        }

        public bool IsEnabled => Read().IsEnabled;

        public IReadOnlyList<string> Leaks
        {
            get
            {
                var file = Read();
                return file.Leaks.Where(leak => file.MonitoredAddresses.Contains(leak.Address)).Select(leak => leak.Description).ToList();
            }
        }

        public Task SetEnabled(bool enabled)
        {
            var file = Read();
            file.IsEnabled = enabled;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
            File.WriteAllText(_filePath, JsonConvert.SerializeObject(file, Formatting.Indented));
            return Task.CompletedTask;
        }

        private MonitorFile Read() => File.Exists(_filePath)
            ? JsonConvert.DeserializeObject<MonitorFile>(File.ReadAllText(_filePath)) ?? new MonitorFile()
            : new MonitorFile();

        /// <summary>The file's content.</summary>
        public class MonitorFile
        {
            public bool IsEnabled { get; set; }

            public List<string> MonitoredAddresses { get; set; } = new List<string>();

            public List<Leak> Leaks { get; set; } = new List<Leak>();
        }

        /// <summary>A leak found for an address.</summary>
        public class Leak
        {
            public string Address { get; set; }

            public string Description { get; set; }
        }
    }
}

// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging.File.FilesConfiguration): the log files of a logging setup.
using System;
using System.Collections.Generic;

namespace BrareVan.Infrastructure.Logging.File
{
    public class FilesConfiguration
    {
        public string Path { get; private set; }

        public List<FileConfiguration> Files { get; } = new List<FileConfiguration>();

        public FilesConfiguration UsePath(string path)
        {
            Path = path;
            return this;
        }

        public FilesConfiguration ToFile(Action<FileConfiguration> configure)
        {
            var file = new FileConfiguration();
            configure(file);
            Files.Add(file);
            return this;
        }
    }
}

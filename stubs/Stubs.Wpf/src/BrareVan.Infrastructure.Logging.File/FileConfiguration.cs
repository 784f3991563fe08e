// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging.File.FileConfiguration): one log file and what goes into it.
using Microsoft.Extensions.Logging;

namespace BrareVan.Infrastructure.Logging.File
{
    public class FileConfiguration
    {
        public string FileName { get; private set; }

        public string Source { get; private set; }

        public LogLevel? Level { get; private set; }

        public bool IsFinal { get; private set; }

        public FileConfiguration WithFileName(string fileName)
        {
            FileName = fileName;
            return this;
        }

        /// <summary>
        /// Only entries of loggers whose name starts with the source go into the file.
        /// </summary>
        public FileConfiguration FromSource(string source)
        {
            Source = source;
            return this;
        }

        public FileConfiguration WithLevel(LogLevel level)
        {
            Level = level;
            return this;
        }

        /// <summary>
        /// Entries written to this file go to no file configured after it.
        /// </summary>
        public FileConfiguration AsFinal()
        {
            IsFinal = true;
            return this;
        }
    }
}

// Stands in for the maker's older logging set-up (BrareVan.LorbeRel.Infrastructure.Logging.ILogConfigurator).
using Microsoft.Extensions.Logging;

namespace BrareVan.LorbeRel.Infrastructure.Logging
{
    public interface ILogConfigurator
    {
        void SetQaMode(bool enabled);

        void ToConsole(LogLevel level);

        void ToMemory(LogLevel level, string name, bool enableAuditing = false);

        void ToFile(LogLevel level, string path, string source = "*", bool ignoreFilter = false);
    }
}

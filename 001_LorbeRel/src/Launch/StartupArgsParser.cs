using CommandLine;
using LorbeRel.Core.Contracts.Interfaces.Startup;

namespace LorbeRel.Launch
{
    /// <summary>
    /// Reads launch options with CommandLineParser; unknown arguments (the executable path, a deep
    /// link) are ignored.
    /// </summary>
    public class StartupArgsParser : IStartupArgsParser
    {
        public T Parse<T>(string[] args) where T : class, new()
        {
            using var parser = new Parser(settings =>
            {
                settings.IgnoreUnknownArguments = true;
                settings.CaseInsensitiveEnumValues = true;
                settings.HelpWriter = null;
            });

            return parser.ParseArguments<T>(args).MapResult(parsed => parsed, _ => null);
        }
    }
}

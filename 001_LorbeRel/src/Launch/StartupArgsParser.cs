/*
 * Turns launch arguments into an options object. The parser skips unknown arguments, matches enum
 * values in any case and prints nothing itself. Parse gives the filled options, or null after
 * logging the error tags. GetHelpText builds the help for the StartupArguments.StartupArgs options
 * from a parse of the given arguments. Each call makes and disposes its own parser, so no parser
 * state is shared between calls.
 */
using CommandLine;
using CommandLine.Text;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace LorbeRel.Launch
{
    /// <summary>
    /// Reads launch options with CommandLineParser; unknown arguments (the executable path, a deep
    /// link) are ignored.
    /// </summary>
    public class StartupArgsParser : IStartupArgsParser
    {
        private readonly ILogger<StartupArgsParser> _logger;

        /// <summary>
        /// Without a logger, warnings about unparsed arguments go to the null logger and are
        /// dropped.
        /// </summary>
        public StartupArgsParser()
            : this(NullLogger<StartupArgsParser>.Instance)
        {
        }

        public StartupArgsParser(ILogger<StartupArgsParser> logger)
        {
            _logger = logger;
        }

        public T Parse<T>(string[] args) where T : class, new()
        {
            using var parser = CreateParser();
            // MapResult gives the parsed options on success and the error branch's null otherwise,
            // so callers must handle a null result.
            return parser.ParseArguments<T>(args).MapResult(
                parsed => parsed,
                errors =>
                {
                    _logger.LogWarning("Launch arguments not understood: {Errors}", string.Join(", ", errors.Select(e => e.Tag)));
                    return null;
                });
        }

        /// <summary>
        /// The options' help, as --help prints it.
        /// </summary>
        public static string GetHelpText(string[] args)
        {
            using var parser = CreateParser();
            var result = parser.ParseArguments<StartupArguments.StartupArgs>(args);
            // AutoBuild takes the parse result, so the help reflects the errors of that parse as
            // well as the options.
            return HelpText.AutoBuild(result, help => help, example => example).ToString();
        }

        private static Parser CreateParser() => new(settings =>
        {
            settings.IgnoreUnknownArguments = true;
            settings.CaseInsensitiveEnumValues = true;
            // With no HelpWriter the parser writes no help or error text on its own; the only help
            // text is what GetHelpText returns.
            settings.HelpWriter = null;
        });
    }
}

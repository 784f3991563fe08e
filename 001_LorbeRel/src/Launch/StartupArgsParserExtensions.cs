using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Launch.StartupArguments;
using LorbeRel.Shared;

namespace LorbeRel.Launch
{
    public static class StartupArgsParserExtensions
    {
        private const string DeepLinkScheme = "lorberel://";

        public static StartupArgs Parse(this IStartupArgsParser parser, params string[] args)
        {
            // With no arguments the parser is not called at all.
            if (args.Length == 0)
            {
                return StartupArgs.Empty;
            }

            // A null parse result falls back to an empty set, so callers never get null.
            var result = parser.Parse<StartupArgs>(args) ?? StartupArgs.Empty;

            // The deep link is looked for in every argument, case-insensitively: callers pass
            // Environment.GetCommandLineArgs(), whose first entry is the executable path.
            var deepLink = args.FirstOrDefault(arg => arg.StartsWithIgnoringCase(DeepLinkScheme));
            if (deepLink != null)
            {
                result.DeepLink = deepLink;
            }

            return result;
        }
    }
}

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

            // Only the first argument is checked for the deep link scheme, case-insensitively.
            if (args[0].StartsWithIgnoringCase(DeepLinkScheme))
            {
                result.DeepLink = args[0];
            }

            return result;
        }
    }
}

/*
 * Turns startup arguments back into a command-line string with CommandLineParser, including hidden
 * options such as --rr.
 */
using CommandLine;

namespace LorbeRel.Launch.StartupArguments
{
    public static class StartupArgsExt
    {
        public static string ToCommandLine(this StartupArgs args)
        {
            return Parser.Default.FormatCommandLine(args, settings => settings.ShowHidden = true);
        }
    }
}

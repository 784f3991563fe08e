using System;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging.Abstractions;
using BrareVan.Liberation.Configuration;
using LorbeRel.Launch;
using LorbeRel.Launch.StartupArguments;
using LorbeRel.Shared;

namespace LorbeRel.Views.Launch;

/// <summary>
/// This class is responsible for outputting information to the console window in Windows within our <see cref="App"/>.
/// It handles the requests of "--version", "--help" and when arguments are invalid.
/// </summary>
public static class Win32ConsoleInfoOutput
{
    /// <summary>
    /// The value for AttachConsole that selects the console of the parent process.
    /// </summary>
    private const uint AttachParentProcess = 0xFFFFFFFF;
    private const string UnrecognizedCommandMessage = "Command that you have used has not been recognized. Use \"LorbeRel.exe --help\" to see available commands.";

    [DllImport("kernel32")]
    private static extern bool AllocConsole();

    [DllImport("kernel32.dll", SetLastError = true)]
    static extern bool AttachConsole(uint dwProcessId);

    [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
    static extern Boolean FreeConsole();

    public static string GetAssemblyVersion()
    {
        try
        {
            return SandboxAssembliesCache.EntryAssemblyVersion();
        }
        catch
        {
            // Fallback when the entry assembly version cannot be read, so a version request never
            // throws.
            return "1.0.0.0";
        }
    }

    public static bool ConsoleWindowInvoked(string[] args)
    {
        var parseResult = new StartupArgsParser(NullLogger<StartupArgsParser>.Instance).Parse(args);

        // Help takes precedence over version. Invalid arguments also lead to the help text here.
        if (ShouldDisplayHelp(args, parseResult))
        {
            return DisplayMessage(StartupArgsParser.GetHelpText(args));
        }

        if (ShouldDisplayVersion(args))
        {
            return DisplayMessage($"\r\nCurrent LorbeRel version: {GetAssemblyVersion()}\n");
        }

        // False means nothing was printed.
        return parseResult.IsArgumentsInvalid() && DisplayMessage(UnrecognizedCommandMessage);
    }

    /// <summary>
    /// Helper method to output a message to the console window and return true.
    /// </summary>
    /// <param name="message"> It is the message that we wish to display in the console window.</param>
    /// <returns>Always true.</returns>
    private static bool DisplayMessage(string message)
    {
        // Attaching to the parent's console writes into the terminal that launched the app.
        // Without one, a new console is allocated and released right after writing.
        var notAttached = AttachConsole(AttachParentProcess) == false;

        if (notAttached)
        {
            AllocConsole();
        }

        Console.WriteLine(message);

        if (notAttached)
        {
            FreeConsole();
        }

        return true;
    }

    private static bool ShouldDisplayHelp(string[] args, StartupArgs parseResult)
    {
        // Matching ignores case, so "--HELP" also shows help.
        return args.Any(item => item.EqualsIgnoringCase("--help")) || parseResult.IsArgumentsInvalid();
    }

    private static bool ShouldDisplayVersion(string[] args)
    {
        return args.Any(item => item.EqualsIgnoringCase("--version") || item.EqualsIgnoringCase("-v"));
    }
}

/*
 * Holds the parsed startup arguments for the process. Autofac calls Start once the container is
 * built, which parses the process command line, and Initialize may be called again later with new
 * argument sets. The first parse is kept as InitialLaunchArguments, while Arguments, Deeplink and
 * ArgumentsCommandLine always follow the most recent call.
 */
using System;
using Autofac;
using LorbeRel.Core.Contracts.Interfaces.Startup;

namespace LorbeRel.Launch.StartupArguments
{
    public class StartupArgumentsManager : IStartupArgumentsAccessor, Core.Interfaces.Startup.IStartupArgumentsAccessor, IStartable
    {
        private readonly IStartupArgsParser _parser;

        public string Deeplink => Arguments.DeepLink;
        public bool IsInitialized { get; private set; }
        /// <summary>
        /// Reads the first launch's --rr flag, not the one in the latest arguments.
        /// </summary>
        public bool IsRestarted => InitialLaunchArguments.WasRestarted;
        public string[] ArgumentsCommandLine { get; private set; }
        public IStartupArgs InitialLaunchArguments { get; private set; } = StartupArgs.Empty;
        public IStartupArgs Arguments { get; private set; } = StartupArgs.Empty;

        public StartupArgumentsManager(IStartupArgsParser parser)
        {
            _parser = parser;
        }

        public void Initialize(string[] args)
        {
            // Parsing comes before the IsInitialized check, so every call replaces Arguments, and
            // an empty array yields StartupArgs.Empty.
            var parsedStartupArgs = _parser.Parse(args);

            if (!IsInitialized)
            {
                InitialLaunchArguments = parsedStartupArgs;
                IsInitialized = true;
            }

            Arguments = parsedStartupArgs;
            ArgumentsCommandLine = args;
        }

        public void Start()
        {
            // Called by Autofac once the container is built. These arguments include the
            // executable path first; the parser finds a deep link in any position.
            Initialize(Environment.GetCommandLineArgs());
        }
    }
}

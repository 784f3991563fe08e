/*
 * Defines the command-line options the CommandLineParser library binds, plus helpers that classify
 * the parsed result. The server ID has two linked views: the raw text bound from -i and a nullable
 * int that the rest of the code checks. DeepLink carries no Option attribute, so the parser never
 * fills it and it is set after parsing.
 */
using System.ComponentModel.DataAnnotations;
using CommandLine;
using LorbeRel.Core.Contracts.Interfaces.Startup;

namespace LorbeRel.Launch.StartupArguments
{
    public class StartupArgs : IStartupArgs
    {
        /// <summary>
        /// Backing fields shared by ServerIdArg and ServerId; each setter writes through to the
        /// other view.
        /// </summary>
        private string _serverIdArg;
        private int? _serverId;

        [Option(shortName: 'c', longName: "connect", Required = false, HelpText = "Connect to the best server for your location. Add arguments to choose a specific server or server group.\r\n" +
                "-i, --server-id will connect to server by ID.\r\n" +
                "-n, --server-name will connect to server by Name ex \"United States #5\"\r\n" +
                "-g, --group-name will connect to best server in specified group ex. \"United States\"")]
        public bool Connect { get; set; }

        [Option(shortName: 'd', longName: "disconnect", Required = false, HelpText = "Disconnect from VPN")]
        public bool Disconnect { get; set; }

        [Option(shortName: 'v', longName: "version", Required = false, HelpText = "Show app version")]
        public string Version { get; set; }

        [Option(shortName: 'i', longName: "server-id", Required = false, Hidden = true)]
        public string ServerIdArg
        {
            get => _serverIdArg;
            // "12" sets the ID to 12, while text that is not an integer, such as "abc", leaves the
            // previous ID in place, which is null on a new instance.
            set
            {
                _serverIdArg = value;

                if (int.TryParse(_serverIdArg, out var serverId))
                {
                    _serverId = serverId;
                }
            }
        }

        [Option(shortName: 'n', longName: "server-name", Required = false, Hidden = true)]
        public string ServerName { get; set; }

        [Option(shortName: 'g', longName: "group-name", Required = false, Hidden = true)]
        public string GroupName { get; set; }

        [Option(shortName: 'r', longName: "recent-name", Required = false, Hidden = true)]
        public string RecentName { get; set; }

        [Option(shortName: 's', longName: "started-from-update", Required = false, Hidden = true)]
        public bool StartedFromUpdate { get; set; }

        [Option(longName: "jumplist-attempt", Default = false, Required = false, Hidden = true)]
        public bool AttemptFromJumplist { get; set; }

        [Option(longName: "rr", Default = false, Required = false, Hidden = true)]
        public bool WasRestarted { get; set; }

        [Option(longName: "skip-onboarding", Default = false, Required = false, Hidden = true)]
        public bool SkipOnboarding { get; set; }

        [Option(longName: "accept-data-consent", Default = false, Required = false, Hidden = true)]
        public bool AcceptDataConsent { get; set; }

        [Option(longName: "skip-tp-info-popup", Default = false, Required = false, Hidden = true)]
        public bool SkipTpInfoPopup { get; set; }

        /// <summary>
        /// Filled in after parsing from any argument starting with the deep-link scheme, since no
        /// option binds it.
        /// </summary>
        public string DeepLink { get; set; }

        [Option(longName: "scheduled-start", Default = false, Required = false, Hidden = true)]
        public bool ScheduledStart { get; set; }

        [Option(longName: "auto-start", Default = false, Required = false, Hidden = true)]
        public bool AutoStart { get; set; }

        [Option(longName: "enable-vpn-stats", Default = false, Required = false, Hidden = true)]
        public bool EnableVpnStats { get; set; }

        public int? ServerId
        {
            get => _serverId;
            // Setting 7 also sets the raw text to "7"; setting null clears only the int and leaves
            // the raw text as it was.
            set
            {
                _serverId = value;

                if (_serverId != null)
                {
                    _serverIdArg = _serverId.ToString();
                }
            }
        }

        /// <summary>
        /// Server name and group name do not count here, so "-n X" alone still counts as default
        /// arguments, while any connect, disconnect, server ID or update start does not.
        /// </summary>
        public bool IsDefaultArgs()
            => !(Connect || Disconnect || ServerId != null || StartedFromUpdate);

        /// <summary>
        /// Server selectors given without --connect make the arguments invalid; for example, "-g
        /// \"United States\"" alone returns true, while adding "-c" returns false.
        /// </summary>
        public bool IsArgumentsInvalid()
            => (ServerId != null || !string.IsNullOrEmpty(GroupName) || !string.IsNullOrEmpty(ServerName)) && !Connect;

        /// <summary>
        /// Builds a new instance on each read, so a caller that sets DeepLink on the result leaves
        /// other users of Empty unaffected.
        /// </summary>
        public static StartupArgs Empty => new ();
    }
}

namespace LorbeRel.Core.Contracts.Interfaces.Startup;

/// <summary>
/// The options a launch carries (read by the start-up handlers).
/// </summary>
public interface IStartupArgs
{
    bool Connect { get; }
    bool Disconnect { get; }
    /// <summary>
    /// Nullable, so a launch may carry no server id.
    /// </summary>
    int? ServerId { get; }
    string ServerName { get; }
    string GroupName { get; }
    string RecentName { get; }
    bool StartedFromUpdate { get; }
    bool AttemptFromJumplist { get; }
    bool WasRestarted { get; }
    bool SkipOnboarding { get; }
    bool AcceptDataConsent { get; }
    bool SkipTpInfoPopup { get; }
    bool ScheduledStart { get; }
    bool AutoStart { get; }
    bool EnableVpnStats { get; }
    string DeepLink { get; }
    bool IsDefaultArgs();
    /// <summary>
    /// Two checks on the options as a whole, apart from the values above.
    /// </summary>
    bool IsArgumentsInvalid();
}

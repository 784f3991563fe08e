namespace LorbeRel.Core.Enums;

/// <summary>
/// Outcome a file transfer notification shows.
/// </summary>
public enum DalroFenInAppNotificationState
{
    None,
    Info,
    Success,
    Error
}

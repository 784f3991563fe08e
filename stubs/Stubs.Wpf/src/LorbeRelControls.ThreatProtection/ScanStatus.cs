// Stands in for the LorbeRel controls library (LorbeRelControls): the states of a file scan as its controls show them.
namespace LorbeRelControls.ThreatProtection
{
    public enum ScanStatus
    {
        NotStarted,
        WaitingForLockedFilesPermission,
        InProgress,
        Terminated,
        Stopped,
        Completed
    }
}

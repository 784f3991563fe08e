/*
 * Service states: Unknown and NotExistent cover failed or empty lookups, followed by the
 * controller's own status names.
 */
namespace LorbeRel.Service
{
    public enum ServiceState
    {
        Unknown,
        NotExistent,
        Stopped,
        StartPending,
        StopPending,
        Running,
        ContinuePending,
        PausePending,
        Paused
    }
}

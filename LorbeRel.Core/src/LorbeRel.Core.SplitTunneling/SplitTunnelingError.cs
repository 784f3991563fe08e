/*
 * Reasons split tunneling can fail, carried by SplitTunnelingFailedToEnableNotification, including
 * missing adapter information.
 */
namespace LorbeRel.Core.SplitTunneling
{
    public enum SplitTunnelingError
    {
        DriverNotInstalled,
        ServiceNotRunning,
        SettingsInvalid,
        InternalError,
        InternalErrorOnDisable,
        VpnAdapterInformationMissing,
        MainAdapterInformationMissing
    }
}

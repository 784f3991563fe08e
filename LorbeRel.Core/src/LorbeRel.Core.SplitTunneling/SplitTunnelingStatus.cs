/*
 * Split tunneling availability: usable, driver missing, or service stopped.
 */
namespace LorbeRel.Core.SplitTunneling
{
    public enum SplitTunnelingStatus
    {
        Available,
        DriverNotInstalled,
        ServiceIsNotRunning
    }
}

// Stand-in for the Liberation split-tunnelling library (Liberation.SplitTunneling): the driver manager.
using Liberation.SplitTunneling.Models;

namespace Liberation.SplitTunneling
{
    public interface ISplitTunnelingManager
    {
        string GetVersion();

        void EnableSplitTunneling(SplitTunnelingSettings settings);

        void DisableSplitTunneling();

        void Deinitialize();
    }
}

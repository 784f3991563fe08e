// Stand-in for the Liberation split-tunnelling driver manager (Liberation.SplitTunneling.SplitTunnelingManager):
// no driver is loaded; it keeps the settings it was given while enabled.
using Liberation.SplitTunneling.Models;

namespace Liberation.SplitTunneling
{
    public class SplitTunnelingManager : ISplitTunnelingManager
    {
        private readonly bool _releaseDriverAfterEveryAction;

        public SplitTunnelingManager(bool releaseDriverAfterEveryAction)
        {
            _releaseDriverAfterEveryAction = releaseDriverAfterEveryAction;
        }

        public SplitTunnelingSettings CurrentSettings { get; private set; }

        public bool IsDriverLoaded { get; private set; }

        public string GetVersion()
        {
            return "stand-in";
        }

        public void EnableSplitTunneling(SplitTunnelingSettings settings)
        {
            CurrentSettings = settings;
            IsDriverLoaded = !_releaseDriverAfterEveryAction;
        }

        public void DisableSplitTunneling()
        {
            CurrentSettings = null;
            IsDriverLoaded = !_releaseDriverAfterEveryAction && IsDriverLoaded;
        }

        public void Deinitialize()
        {
            CurrentSettings = null;
            IsDriverLoaded = false;
        }
    }
}

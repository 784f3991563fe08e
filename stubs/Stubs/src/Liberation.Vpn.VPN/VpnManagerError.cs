// Stand-in for the Liberation VPN engine (Liberation.Vpn): an engine error.
namespace Liberation.Vpn.VPN
{
    public class VpnManagerError
    {
        public VpnManagerError(VpnErrorType errorType, string errorMessage, string log = null)
        {
            ErrorType = errorType;
            ErrorMessage = errorMessage;
            Log = log;
        }

        public VpnErrorType ErrorType { get; }

        public string ErrorMessage { get; }

        public string Log { get; }
    }
}

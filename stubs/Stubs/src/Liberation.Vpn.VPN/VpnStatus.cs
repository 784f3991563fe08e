// Stand-in for the Liberation VPN engine (Liberation.Vpn): the engine's current status.
namespace Liberation.Vpn.VPN
{
    public class VpnStatus
    {
        public VpnStatus(VpnState state, VpnConnection connection, AssignedIpInformation assignedIpInformation = null)
        {
            State = state;
            Connection = connection;
            AssignedIpInformation = assignedIpInformation;
        }

        public VpnState State { get; }

        public VpnConnection Connection { get; }

        public VpnConnection SecondConnection { get; set; }

        public bool HasConnectionValue => Connection != null;

        public AssignedIpInformation AssignedIpInformation { get; }
    }
}

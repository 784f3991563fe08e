/*
 * A service contract through which the client pushes settings to the service. It covers the kill
 * switch and the internet kill switch, each with pause and unpause calls, plus device id, local
 * network blocking, VPN technology, anonymous data consent and update channel.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Vpn;

namespace LorbeRel.ServiceProxy.Settings
{
    [ServiceContract]
    public interface ISettingsProxy
    {
        /// <summary>
        /// Sends the whole kill-switch state at once: the enabled flag and its application list.
        /// </summary>
        [OperationContract]
        Task SetKillSwitch(KillSwitchSettingsProxy settings);

        [OperationContract]
        Task PauseKillSwitch();

        [OperationContract]
        Task UnpauseKillSwitch();

        [OperationContract]
        Task SetDeviceId(string deviceId);

        [OperationContract]
        Task SetInternetKillSwitch(InternetKillSwitchSettingsProxy settings);

        [OperationContract]
        Task SetLocalNetworkBlock(bool enable);

        [OperationContract]
        Task SetVpnTechnology(VpnTechnology vpnTechnology);

        [OperationContract]
        Task SetCanSendAnonymousData(bool canSendAnonymousData);

        [OperationContract]
        Task PauseInternetKillSwitch();

        [OperationContract]
        Task UnpauseInternetKillSwitch();

        [OperationContract]
        Task SetUpdateChannel(string updateChannel);
    }
}

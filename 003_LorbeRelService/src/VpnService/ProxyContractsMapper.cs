/*
 * Converts between the VPN library's types and the proxy contracts the service exposes, and from
 * proxy settings to the library's settings. Enum conversions go through the injected AutoMapper
 * instance, so they depend on maps such as the VpnProfiles ones being registered. Event and status
 * mappers build proxy objects by hand, reading the connection proxy back from the library
 * connection's Tag. Settings mappers copy each proxy app into an AppInfo.
 */
using System;
using System.Linq;
using AutoMapper;
using AppType = Liberation.SplitTunneling.Models.AppType;
using Liberation.Vpn.VPN;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Service.Settings.Models;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.SplitTunneling;

namespace LorbeRel.Service.VpnService
{
    public sealed class ProxyContractsMapper
    {
        private static readonly ILog _log = LogProvider.GetCurrentClassLogger();
        private readonly IMapper _mapper;

        public ProxyContractsMapper(
            IMapper mapper
        )
        {
            _mapper = mapper;
        }

        public VpnProtocol Map(VpnProtocolProxy proxy)
        {
            return _mapper.Map<VpnProtocol>(proxy);
        }

        public VpnStateChangedArgsProxy Map(VpnStatusChangedEventArgs e, TimeSpan durationSinceLastStateChange)
        {
            return new VpnStateChangedArgsProxy(
                Map(e.Status.State),
                (VpnConnectionProxy) e.Status.Connection.Tag,
                durationSinceLastStateChange,
                e.VPNProviderVersion
            );
        }

        public VpnConnectionStatusProxy Map(VpnStatus e, TimeSpan durationSinceLastStateChange)
        {
            return new VpnConnectionStatusProxy(
                e.HasConnectionValue ? (VpnConnectionProxy) e.Connection.Tag : null,
                Map(e.State),
                durationSinceLastStateChange
            );
        }

        public VpnErrorOccuredArgsProxy Map(VpnErrorOccuredEventArgs e, TimeSpan durationSinceLastStateChange)
        {
            return new VpnErrorOccuredArgsProxy(
                Map(e.ManagerError),
                (VpnConnectionProxy) e.Connection.Tag,
                Map(e.State),
                durationSinceLastStateChange,
                e.VPNProviderVersion
            );
        }

        public VpnReconnectOnErrorOccurredEventArgsProxy Map(VpnReconnectOnErrorOccurredEventArgs e)
        {
            return new VpnReconnectOnErrorOccurredEventArgsProxy(
                e.ErrorText, Map(e.VpnReconnectErrorType)
            );
        }
        
        public KillSwitchSettings Map(KillSwitchSettingsProxy settings)
        {
            return new KillSwitchSettings(settings.Enabled,
                settings.Applications.Select(a => new AppInfo
                {
                    Path = a.Path,
                    Name = a.Name,
                    AppType = a.AppType,
                    StartupArgs = a.StartupArgs
                })
            );
        }

        public InternetKillSwitchSettings Map(InternetKillSwitchSettingsProxy settings)
        {
            return new InternetKillSwitchSettings(settings.Enabled,
                settings.WhitelistApps.Select(a =>
                    new AppInfo
                    {
                        Path = a
                    }
                )
            );
        }

        public SplitTunnelingSettings Map(SplitTunnelingSettingsProxy settings)
        {
            // The enabled flag and the mode are passed through unchanged.
            return new SplitTunnelingSettings(settings.SplitTunnelingEnabled,
                settings.ServiceSplitTunnelingMode,
                settings.Apps.Select(
                    a => new AppInfo
                    {
                        Path = a.Path,
                        Name = a.Name,
                        StartupArgs = a.StartupArgs,
                        AppType = a.AppType
                    }
                )
            );
        }

        private VpnErrorProxy Map(VpnManagerError error)
        {
            // The error type is mapped by name, and the message is copied as it is.
            return new VpnErrorProxy(_mapper.Map<VpnErrorTypeProxy>(error.ErrorType), error.ErrorMessage);
        }

        private VpnStateProxy Map(VpnState vpnState)
        {
            return _mapper.Map<VpnStateProxy>(vpnState);
        }

        private VpnReconnectErrorTypeProxy Map(VpnReconnectErrorType vpnReconnectErrorType)
        {
            // A map for this enum pair must exist in the AutoMapper configuration, or this call
            // fails at runtime.
            return _mapper.Map<VpnReconnectErrorTypeProxy>(vpnReconnectErrorType);
        }

        /// <summary>
        /// The alias resolves AppType to the split-tunneling library's type, converting from the
        /// settings model's AppType via the mapper.
        /// </summary>
        public AppType Map(Core.Models.Settings.AppType appType)
        {
            return _mapper.Map<AppType>(appType);
        }
    }
}

/*
 * AutoMapper profiles that convert between the library's VPN enums and the service's proxy enums
 * by member name. MapByName(false) matches names case-sensitively. The protocol map runs from
 * proxy to core, while the error and state maps run from the library to proxy.
 */
using AutoMapper;
using AutoMapper.Extensions.EnumMapping;
using Liberation.Vpn.VPN;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;

namespace LorbeRel.Service.Vpn
{
    public class VpnErrorProfile : Profile
    {
        public VpnErrorProfile()
        {
            CreateMap<VpnErrorType, VpnErrorTypeProxy>()
                .ConvertUsingEnumMapping(
                    opt => opt.MapByName(false)
                );
        }
    }

    public class VpnProtocolProfile : Profile
    {
        public VpnProtocolProfile()
        {
            CreateMap<VpnProtocolProxy, VpnProtocol>()
                .ConvertUsingEnumMapping(
                    opt => opt.MapByName(false)
                );
        }
    }

    public class VpnStateProfile : Profile
    {
        public VpnStateProfile()
        {
            // Explicit values take over for these members: Unknown stays Unknown, and Failed,
            // Error, Aborted and TimedOut all collapse to Disconnected.
            CreateMap<VpnState, VpnStateProxy>()
                .ConvertUsingEnumMapping(
                    opt => opt.MapByName(false)
                        .MapValue(VpnState.Unknown, VpnStateProxy.Unknown)
                        .MapValue(VpnState.Failed, VpnStateProxy.Disconnected)
                        .MapValue(VpnState.Error, VpnStateProxy.Disconnected)
                        .MapValue(VpnState.Aborted, VpnStateProxy.Disconnected)
                        .MapValue(VpnState.TimedOut, VpnStateProxy.Disconnected)
                );
        }
    }
}

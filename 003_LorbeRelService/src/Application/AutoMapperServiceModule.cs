/*
 * Builds one AutoMapper IMapper from four mapping profiles when the module loads and registers it
 * as a container-wide singleton, so every resolve returns that same mapper.
 */
using Autofac;
using AutoMapper;
using LorbeRel.Service.KillSwitch;
using LorbeRel.Service.Vpn;

namespace LorbeRel.Service.Application
{
    internal class AutoMapperServiceModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            var mapperConfig = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile<VpnErrorProfile>();
                cfg.AddProfile<VpnProtocolProfile>();
                cfg.AddProfile<VpnStateProfile>();
                cfg.AddProfile<KillswitchAppTypeProfile>();
            });

            var mapper = mapperConfig.CreateMapper();

            // The mapper already exists at this point, and the lambda only returns it.
            builder.Register(x => mapper).As<IMapper>().SingleInstance();
        }
    }
}

/*
 * Registers the mapper conversion from the settings app type enum to the process library's app
 * type, matching members by case-sensitive name.
 */
using AutoMapper;
using AutoMapper.Extensions.EnumMapping;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Shared;

namespace LorbeRel.Service.KillSwitch
{
    public class KillswitchAppTypeProfile : Profile
    {
        public KillswitchAppTypeProfile()
        {
            CreateMap<AppType, Liberation.OS.Processing.AppType>()
                .ConvertUsingEnumMapping(opt => opt.MapByName(false));
        }
    }
}

// Stands in for the maker's meshnet module's config registration (BrareVan.LorbeRel.Meshnet.Contracts.Settings.MeshnetUserConfigExtensions).
using Microsoft.Extensions.DependencyInjection;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Extensions;
namespace BrareVan.LorbeRel.Meshnet.Contracts.Settings
{
    public static class MeshnetUserConfigExtensions
    {
        public static IServiceCollection AddConfigForMeshnetUserConfig(this IServiceCollection services) =>
            services.AddUserSettingsOptions<MeshnetUserConfig>((SettingsKey)"meshnet", "Meshnet");
    }
}

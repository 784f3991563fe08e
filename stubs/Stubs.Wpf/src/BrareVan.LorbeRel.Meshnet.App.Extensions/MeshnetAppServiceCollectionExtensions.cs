// Stands in for the maker's meshnet library (BrareVan.LorbeRel.Meshnet.App.Extensions): registers only what the app's own code resolves from it.
using System;
using BrareVan.LorbeRel.Meshnet.Contracts.Invitations;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Meshnet.App.Extensions
{
    public static class MeshnetAppServiceCollectionExtensions
    {
        public static IServiceCollection AddMeshnetApp(this IServiceCollection services) =>
            services.AddSingleton<IMeshnetInvitations, MeshnetInvitations>();

        /// <summary>
        /// Starts the meshnet app once the container is built; no meshnet runs here.
        /// </summary>
        public static void ActivateMeshnetApp(this IServiceProvider serviceProvider)
        {
        }
    }
}

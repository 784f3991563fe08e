// Stands in for the maker's feature library (BrareVan.LorbeRel.DarkWebMonitor.Extensions): registers only what the app's own code resolves from it.
using System;
using System.IO;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.DarkWebMonitor.Extensions
{
    public static class DarkWebMonitorServiceCollectionExtensions
    {
        /// <summary>
        /// The monitor keeps its state in the file the "DarkWebMonitorFile" setting names, by default in the user's local app data.
        /// </summary>
        public static IServiceCollection AddDarkWebMonitor(this IServiceCollection services) =>
            services.AddSingleton<IDarkWebMonitor>(provider => new DarkWebMonitorService(
                provider.GetRequiredService<IConfiguration>()["DarkWebMonitorFile"]
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorbeRel", "dark-web-monitor.json")));
    }
}

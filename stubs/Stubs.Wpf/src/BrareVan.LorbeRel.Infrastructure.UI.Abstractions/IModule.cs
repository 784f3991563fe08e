// Stands in for the maker's plug-in module contract (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.IModule).
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions
{
    /// <summary>
    /// The entry type of a plug-in module assembly: adds the module's services to its own collection.
    /// </summary>
    public interface IModule
    {
        void ConfigureServices(IServiceCollection services);
    }
}

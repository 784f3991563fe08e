using Microsoft.Extensions.DependencyInjection;
using LorbeRel.Views.Search;

namespace LorbeRel.Application.ViewModels.Search;

public static class SearchServiceCollectionExtensions
{
    /// <summary>
    /// Adds the search results view the search bar opens; the bar itself is registered with the header views.
    /// </summary>
    public static IServiceCollection AddSearch(this IServiceCollection services)
        => services.AddTransient<SearchResultsView>();
}

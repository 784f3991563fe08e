using Caliburn.Micro;
using LorbeRel.Shared;

namespace LorbeRel.Application.ViewModels.Search;

/// <summary>
/// The search bar: each change of its text searches the server list again and shows the results below it.
/// </summary>
public class SearchBarViewModel : Screen
{
    private string? _searchText;

    public SearchBarViewModel(SearchResultsViewModel searchResults)
    {
        SearchResults = searchResults;
    }

    public SearchResultsViewModel SearchResults { get; }

    public string? SearchText
    {
        get => _searchText;
        set
        {
            if (Set(ref _searchText, value))
            {
                SearchResults.Search(value).SafeIgnore();
            }
        }
    }
}

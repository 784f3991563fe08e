// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.TitleBar): adds a button to the left of
// the main window's title bar; the title bar finds its buttons as the registered TitleBarButtons.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Shell.Abstractions.TitleBar.Extensions
{
    public sealed class TitleBarButton
    {
        public TitleBarButton(Type viewModelType, bool left)
        {
            ViewModelType = viewModelType;
            Left = left;
        }

        public Type ViewModelType { get; }

        public bool Left { get; }
    }

    public static class TitleBarServiceCollectionExtensions
    {
        public static IServiceCollection AddTitleBarButtonLeft<TViewModel>(this IServiceCollection services)
        {
            return services.AddSingleton(new TitleBarButton(typeof(TViewModel), true));
        }
    }
}

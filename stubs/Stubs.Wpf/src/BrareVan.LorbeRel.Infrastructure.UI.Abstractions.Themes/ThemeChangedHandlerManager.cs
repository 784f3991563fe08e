// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes): a view's theme handlers, kept by the UI controls library's ThemeChangedManager.
using System;
using System.Threading.Tasks;
using Melranex.UI.Controls.Markup;
using Melranex.UI.Controls.Theming;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes
{
    public static class ThemeChangedHandlerManager
    {
        public static void AddHandlerTyped(object view, Func<Theme, Task> handler) => ThemeChangedManager.AddHandlerTyped(view, handler);

        public static void RemoveViewHandlers(object view) => ThemeChangedManager.RemoveViewHandlers(view);
    }
}

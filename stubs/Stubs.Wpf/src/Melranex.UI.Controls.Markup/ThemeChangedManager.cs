// Stands in for the maker's UI controls library (Melranex.UI.Controls.Markup): keeps each view's theme handlers and runs them when the theme changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Melranex.UI.Controls.Theming;

namespace Melranex.UI.Controls.Markup
{
    public static class ThemeChangedManager
    {
        private static readonly ConditionalWeakTable<object, List<Func<Theme, Task>>> Handlers = new();

        public static void AddHandlerTyped(object view, Func<Theme, Task> handler) => Handlers.GetOrCreateValue(view).Add(handler);

        public static void RemoveViewHandlers(object view) => Handlers.Remove(view);

        /// <summary>Runs every view's handlers with the new theme.</summary>
        public static Task RaiseAsync(Theme theme) => Task.WhenAll(Handlers.SelectMany(view => view.Value).ToList().Select(handler => handler(theme)));
    }
}

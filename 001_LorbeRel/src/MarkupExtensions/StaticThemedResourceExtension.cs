using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xaml;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.MarkupExtensions;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes;

namespace LorbeRel.MarkupExtensions
{
    /// <summary>
    /// Markup extension to stay in sync with currently active theme.
    /// </summary>
    public class StaticThemedResourceExtension : System.Windows.Markup.MarkupExtension
    {
        /// <summary>
        /// Resource creating constructor.
        /// </summary>
        /// <param name="lightResource">Static resource key of the resource to be used in light theme.</param>
        /// <param name="darkResource">Static resource key of the resource to be used in dark theme.</param>
        public StaticThemedResourceExtension(object lightResource, object darkResource)
        {
            LightResource = lightResource;
            DarkResource = darkResource;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StaticThemedResourceExtension"/> class.
        /// </summary>
        public StaticThemedResourceExtension()
        {
        }

        [ConstructorArgument("lightResource")]
        public object? LightResource { get; set; }

        [ConstructorArgument("darkResource")]
        public object? DarkResource { get; set; }

#nullable disable
        /// <summary>
        /// Resolves both keys once, at load time, then returns a binding to a holder whose Value
        /// follows the theme.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The root object may be absent, in which case no theme handler is registered and the
            // value stays as first resolved.
            var rootObject = (serviceProvider.GetService(typeof(IRootObjectProvider)) as IRootObjectProvider)?.RootObject;

            if (LightResource is null)
            {
                throw new ArgumentNullException(nameof(LightResource));
            }

            if (DarkResource is null)
            {
                throw new ArgumentNullException(nameof(DarkResource));
            }

            var resolvedLightValue = ResolveResource(serviceProvider, LightResource);
            var resolvedDarkValue = ResolveResource(serviceProvider, DarkResource);

            var resourceData = new ThemedResourceData(resolvedLightValue, resolvedDarkValue);

            var bindingResult = new Binding(nameof(ThemedResourceData.Value))
            {
                Source = resourceData,
            };

            // The handler is added on every Loaded and all the view's handlers are removed on
            // Unloaded, so a view that reloads does not keep stale handlers.
            if (rootObject is FrameworkElement view)
            {
                view.Unloaded += (_, _) => ThemeChangedHandlerManager.RemoveViewHandlers((object)view);
                view.Loaded += (_, _) =>
                {
                    ThemeChangedHandlerManager.AddHandlerTyped(view, resourceData.OnThemeChanged);
                    // Refreshes right away, since the theme may have changed while the view was
                    // unloaded.
                    resourceData.RefreshValue();
                };
            }

            return bindingResult.ProvideValue(serviceProvider);
        }

        /// <summary>
        /// Same lookup as a StaticResource in XAML, so a missing key fails here and not on theme
        /// change.
        /// </summary>
        private static object ResolveResource(IServiceProvider serviceProvider, object resourceKey) =>
            new StaticResourceExtension(resourceKey).ProvideValue(serviceProvider);
    }
}

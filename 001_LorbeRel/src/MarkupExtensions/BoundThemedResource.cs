/*
 * Binds a property to a resource key and resolves that key to a theme-specific resource.
 * ProvideValue captures the XAML root object and replaces the binding's converter with a nested
 * converter. That converter appends a light or dark postfix to the bound key, based on
 * ThemeChangedListener.CurrentTheme. It then looks the result up in the root. ProvideValue also
 * hooks Loaded and Unloaded on the root element, or on the target if the root is not an element.
 * While the element is loaded, ThemeChangedManager notifications force the binding expression to
 * refresh its target. The refresh runs the converter again with the current theme.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xaml;
using Melranex.UI.Controls.Markup;
using Melranex.UI.Controls.Theming;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes;

namespace LorbeRel.MarkupExtensions;

public class BoundThemedResource : MarkupExtension
{
    /// <summary>
    /// WPF uses this type name for the target object while evaluating inside a template. Returning
    /// the extension itself there makes WPF call ProvideValue again for each real instance.
    /// </summary>
    private const string SharedDp = "System.Windows.SharedDp";

    /// <summary>
    /// Set only by the first call that gets an IRootObjectProvider, and then kept for all later
    /// calls.
    /// </summary>
    private object? _root;

    public BoundThemedResource()
    {
    }

    public BoundThemedResource(Binding binding)
    {
        Binding = binding;
    }

    public BoundThemedResource(Binding binding, string lightPostfix, string darkPostfix)
    {
        Binding = binding;
        LightPostfix = lightPostfix;
        DarkPostfix = darkPostfix;
    }

    [ConstructorArgument("binding")]
    public Binding? Binding { get; set; }

    [ConstructorArgument("lightPostfix")]
    public string? LightPostfix { get; set; } = "_light";

    [ConstructorArgument("darkPostfix")]
    public string? DarkPostfix { get; set; } = "_dark";

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        if (serviceProvider.GetService(typeof(IRootObjectProvider)) is IRootObjectProvider provider
            && _root == null)
        {
            _root = provider.RootObject;
        }

        var valueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
        var dependencyObject = valueTarget?.TargetObject as DependencyObject;
        var dependencyProperty = valueTarget?.TargetProperty as DependencyProperty;

        if (Binding == null)
        {
            throw new ArgumentNullException(nameof(Binding));
        }

        // Checked after the root has been captured, so a deferred template call still records the
        // root.
        if (dependencyObject?.GetType().FullName == SharedDp)
        {
            return this;
        }

        // Any other converter already on the binding is replaced. The themed one stays, as a
        // binding that has been used can't be changed.
        if (Binding.Converter is not ThemedResourceConverter)
        {
            // The converter copies the current root. If _root is still null here, Convert returns
            // the bare key even after _root is set later. A null postfix makes the lookup use the
            // bare key.
            Binding.Converter = new ThemedResourceConverter(_root, LightPostfix!, DarkPostfix!);
        }

        // The root element is preferred. If neither the root nor the target is a FrameworkElement,
        // there is no theme subscription.
        if (_root is FrameworkElement rootFrameworkElement)
        {
            SubscribeToThemeChanges(rootFrameworkElement, dependencyObject, dependencyProperty);
        }
        else if (dependencyObject is FrameworkElement dependencyFrameworkElement)
        {
            SubscribeToThemeChanges(dependencyFrameworkElement, dependencyObject, dependencyProperty);
        }

        // For a dependency property target this yields the live BindingExpression that
        // UpdateBoundValue later finds.
        return Binding.ProvideValue(serviceProvider);
    }

    /// <summary>
    /// Each ProvideValue call adds another pair of handlers. Loaded registers again after every
    /// Unloaded, so an element that reloads is still notified.
    /// </summary>
    private void SubscribeToThemeChanges(FrameworkElement target,
        DependencyObject? dependencyObject,
        DependencyProperty? dependencyProperty)
    {
        target.Unloaded += (_, _) =>
        {
            ThemeChangedManager.RemoveViewHandlers(target);
        };

        target.Loaded += (_, _) =>
        {
            ThemeChangedManager.AddHandlerTyped(target,
                t => OnThemeChange(t, dependencyObject, dependencyProperty));

            // Refreshes right away so a theme change made while the element was unloaded still
            // shows.
            UpdateBoundValue(dependencyObject, dependencyProperty);
        };
    }

    /// <summary>
    /// The theme argument is unused, because the converter reads CurrentTheme itself. The completed
    /// Task only matches the handler shape.
    /// </summary>
    private Task OnThemeChange(Theme theme, DependencyObject? dependencyObject, DependencyProperty? dependencyProperty)
    {
        UpdateBoundValue(dependencyObject, dependencyProperty);

        return Task.CompletedTask;
    }

    private void UpdateBoundValue(DependencyObject? dependencyObject, DependencyProperty? dependencyProperty)
    {
        if (dependencyObject is null || dependencyProperty is null)
        {
            return;
        }

        var expression = BindingOperations.GetBindingExpression(dependencyObject, dependencyProperty);
        // UpdateTarget re-reads the source and runs Convert again. The result is null when the
        // property has no binding.
        expression?.UpdateTarget();
    }

    private class ThemedResourceConverter : IValueConverter
    {
        public ThemedResourceConverter(object? root, string lightPostfix, string darkPostfix)
        {
            _root = root;
            _lightPostfix = lightPostfix;
            _darkPostfix = darkPostfix;
        }

        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is not string resourceKey)
            {
                // UnsetValue makes the property fall back to its default value.
                return DependencyProperty.UnsetValue;
            }


            // With the default postfixes, key "Icon" under Theme.Dark becomes "Icon_dark". Any
            // other theme uses the key unchanged.
            var suffixedKey = ThemeChangedListener.CurrentTheme switch
            {
                Theme.Light => $"{resourceKey}{_lightPostfix}",
                Theme.Dark => $"{resourceKey}{_darkPostfix}",
                _ => resourceKey ?? ""
            };

            if (_root is ResourceDictionary resourceDictionary)
            {
                return resourceDictionary[suffixedKey];
            }

            if (_root is FrameworkElement element)
            {
                // Searches up the element tree and then the application resources, and returns
                // null when the key is not found.
                return element.TryFindResource(suffixedKey);
            }

            // When the root is neither type, the key string itself becomes the value.
            return value;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private object? _root;
        private string _lightPostfix;
        private string _darkPostfix;
    }
}

/*
 * Builds a translated binding for TranslateExtension. Create clones the extension's binding
 * through the non-public BindingBase.Clone, fits the clone with a TranslationConverter, refreshes
 * the target and returns the clone's provided value. When the target property has no local value
 * at that point, a PropertyChangeNotifier puts the clone back whenever the property changes and
 * its local value is unset again. TranslationConverter runs the declared binding's own converter
 * first, then translates the result through the singleton TranslationManager, then applies the
 * extension's StringFormat.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using ControlzEx;
using BrareVan.UI.Localization;
using LorbeRel.Application.UIServices.Localization.Handlers;

namespace LorbeRel.MarkupExtensions.Helpers;

/// <summary>
/// Helper for providing binding based translation.
/// </summary>
internal static class BindingTranslationHelper
{
    /// <summary>
    /// Looked up once for the whole type; Clone takes a BindingMode as its single argument, which
    /// is what Create passes.
    /// </summary>
    private static readonly MethodInfo _bindingCloneMethodInfo = typeof(BindingBase).GetMethod("Clone", BindingFlags.NonPublic | BindingFlags.Instance) !;

    internal static object? Create(TranslateExtension extension, IServiceProvider serviceProvider, IProvideValueTarget target)
    {
        // The translating converter is set on this clone and not on extension.Binding, whose own
        // Converter TranslationConverter still reads and calls.
        var clonedBinding = (Binding)_bindingCloneMethodInfo.Invoke(extension.Binding, new object?[] { extension.Binding.Mode })!;

        var targetObject = (DependencyObject)target.TargetObject;
        var targetProperty = (DependencyProperty)target.TargetProperty;

        // The rebinding hook is attached only if the property had no local value when the
        // extension was provided.
        if (targetObject.ReadLocalValue(targetProperty).Equals(DependencyProperty.UnsetValue))
        {
            new PropertyChangeNotifier(targetObject, targetProperty.Name).ValueChanged += (_, _) =>
            {
                // ValueChanged fires on every change, but the clone is set again only when the
                // local value has been cleared.
                if (targetObject.ReadLocalValue(targetProperty).Equals(DependencyProperty.UnsetValue))
                {
                    BindingOperations.SetBinding(targetObject, targetProperty, clonedBinding);
                }
            };
        }

        // The first ProvideValue result is cast to BindingExpression and refreshed at once, so the
        // target shows the translation before any source change.
        clonedBinding.Converter = new TranslationConverter(new BindingTranslationHandler(target), extension);
        ((BindingExpression)clonedBinding.ProvideValue(serviceProvider)).UpdateTarget();

        return clonedBinding.ProvideValue(serviceProvider);
    }

    private class TranslationConverter : IValueConverter
    {
        private TranslateExtension _translationExtension;
        private readonly TranslationHandlerBase _handler;
        private readonly TranslationManager _translationManager;

        public TranslationConverter(TranslationHandlerBase handler, TranslateExtension extension)
        {
            _translationExtension = extension;
            _handler = handler;
            _translationManager = TranslationManagerProvider.GetSingletonManager();
        }

        /// <summary>
        /// For example, if the declared converter gives "Connected" and StringFormat is "Status:
        /// {0}", the result is "Status: " followed by the translation of "Connected".
        /// </summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (_translationExtension.Binding?.Converter is not null)
            {
                value = _translationExtension.Binding.Converter.Convert(value, targetType, _translationExtension.Binding.ConverterParameter, culture);
            }

            var result = _translationManager.Translate(value?.ToString());

            if (!string.IsNullOrEmpty(_translationExtension.StringFormat))
            {
                result = string.Format(_translationExtension.StringFormat, result);
            }

            return result;
        }

        /// <summary>
        /// Only works one way; translated text cannot be written back to the source.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

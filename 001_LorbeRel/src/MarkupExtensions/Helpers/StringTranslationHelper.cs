/*
 * Binds a markup target one-way to the Value property of a StringTranslationHandler created for
 * the extension's Key, with the extension's StringFormat applied by the binding.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using LorbeRel.Application.UIServices.Localization.Handlers;
using LorbeRel.Core.Extensions;

namespace LorbeRel.MarkupExtensions.Helpers;

/// <summary>
/// Helper for providing string translation.
/// </summary>
internal static class StringTranslationHelper
{
    public static object Create(TranslateExtension extension, IServiceProvider serviceProvider, IProvideValueTarget target) =>
        new Binding("Value")
        {
            Source = new StringTranslationHandler(target, extension.Key.ToString()),
            Mode = BindingMode.OneWay,
            StringFormat = extension.StringFormat,
        }.ProvideValue(serviceProvider);
}

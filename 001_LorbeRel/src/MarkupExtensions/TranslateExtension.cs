using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using LorbeRel.MarkupExtensions.Helpers;
using LorbeRel.Resources;

namespace LorbeRel.MarkupExtensions;

/// <summary>
/// Shows the translated text of a key, or of a binding's value, and follows language changes.
/// </summary>
public class TranslateExtension : MarkupExtension
{
    public TranslationKeys Key { get; set; }

    public Binding? Binding { get; set; }

    public string? StringFormat { get; set; }

    public override object? ProvideValue(IServiceProvider serviceProvider)
    {
        // Inside templates and styles the target is a shared placeholder; returning this makes WPF
        // call ProvideValue again on the real element.
        if (serviceProvider.GetService(typeof(IProvideValueTarget)) is not IProvideValueTarget { TargetObject: DependencyObject } target)
        {
            return this;
        }

        return Binding is null
            ? StringTranslationHelper.Create(this, serviceProvider, target)
            : BindingTranslationHelper.Create(this, serviceProvider, target);
    }
}

/*
 * Picks the data template for popup content: a fixed template assigned in XAML if one is set,
 * otherwise the base selector's choice.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.OldOnboarding.Controls;

internal sealed class PopupContentTemplateSelector : DataTemplateSelector
{
    public DataTemplate DirectContentTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // A null DirectContentTemplate means the property was never set, so selection falls
        // through to the default DataTemplateSelector behavior.
        return DirectContentTemplate ?? base.SelectTemplate(item, container);
    }
}

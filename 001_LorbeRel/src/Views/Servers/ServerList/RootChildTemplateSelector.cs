/*
 * Chooses a hierarchical template per tree item: collections get RootTemplate, and every other
 * item gets ChildTemplate.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.ServerList;

internal class RootChildTemplateSelector : DataTemplateSelector
{
    public HierarchicalDataTemplate RootTemplate { get; set; }
    public HierarchicalDataTemplate ChildTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Strings implement IEnumerable too, so a string item takes this branch; an unset template
        // falls back to the base selector.
        if (item is IEnumerable)
            return RootTemplate ?? base.SelectTemplate(item, container);
        else
            return ChildTemplate ?? base.SelectTemplate(item, container);
    }
}

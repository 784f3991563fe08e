using System;
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.ViewModels.BreachScanner;

namespace LorbeRel.Views.BreachScanner.BreachScannerTabs.Controls;

/// <summary>
/// Picks one of two list item templates for breach entries, depending on whether the entry has a
/// description.
/// </summary>
public class LeakItemTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// These two names are looked up as resource keys, so resources with exactly these keys must be
    /// reachable from the container.
    /// </summary>
    private static string LeakListItemNoDescription = "LeakListItemNoDescription";
    private static string LeakListItemWithDescription = "LeakListItemWithDescription";

    public override DataTemplate SelectTemplate(object? item, DependencyObject container)
    {
        // A null item, or a container that is not a FrameworkElement, gets the base selector's
        // result.
        if (container is not FrameworkElement element || item == null)
        {
            return base.SelectTemplate(item, container);
        }

        // Both breach types are handled the same way, through their Description.
        if (item is BreachScannerBreachInteractive breachInteractive)
        {
            return element.FindResource(GetTemplateByDescription(breachInteractive.Description)) as DataTemplate;
        }

        if (item is BreachScannerBreach breach)
        {
            return element.FindResource(GetTemplateByDescription(breach.Description)) as DataTemplate;
        }

        if (item is not BreachScannerBreachInteractive and not BreachScannerBreach)
        {
            throw new ArgumentException($"Expected status type enum. Received: {item}");
        }

        return base.SelectTemplate(item, container);
    }

    /// <summary>
    /// Null or "" gives "LeakListItemNoDescription"; any other text, such as "abc", gives
    /// "LeakListItemWithDescription".
    /// </summary>
    private string GetTemplateByDescription(string description)
    {
        if (!string.IsNullOrEmpty(description))
        {
            return LeakListItemWithDescription;
        }

        return LeakListItemNoDescription;
    }
}

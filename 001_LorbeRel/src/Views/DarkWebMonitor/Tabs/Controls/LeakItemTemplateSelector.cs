/*
 * Picks a WPF data template for each breach item in a leak list, using one of two resource keys
 * depending on whether the breach has a description.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Core.Models.DarkWebMonitor;

namespace LorbeRel.Views.DarkWebMonitor.Tabs.Controls;

public class LeakItemTemplateSelector : DataTemplateSelector
{
    private const string LeakListItemNoDescription = nameof(LeakListItemNoDescription);
    private const string LeakListItemWithDescription = nameof(LeakListItemWithDescription);

    public override DataTemplate? SelectTemplate(object? item, DependencyObject container)
    {
        if (container is not FrameworkElement element || item == null)
        {
            return base.SelectTemplate(item, container);
        }

        if (item is DarkWebMonitorBreach breach)
        {
            // FindResource searches the element's resources and then its ancestors', and throws if
            // the key is absent; for example, a Description of null or "" gives
            // LeakListItemNoDescription, and any other text gives LeakListItemWithDescription.
            return element.FindResource(GetTemplateByDescription(breach.Description)) as DataTemplate;
        }

        if (item is not DarkWebMonitorBreach)
            throw new ArgumentException($"Expected status type enum. Received: {item}");
        
        return base.SelectTemplate(item, container);
    }

    private static string GetTemplateByDescription(string? description) => string.IsNullOrEmpty(description)
        ? LeakListItemNoDescription
        : LeakListItemWithDescription;
}

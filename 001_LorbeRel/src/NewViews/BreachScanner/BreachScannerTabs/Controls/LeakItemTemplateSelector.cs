/*
 * Chooses the list template for a breach entry in the breach scanner. SelectTemplate accepts
 * either of two breach model types and looks up one of two resource keys by name. The choice
 * depends only on whether the item's Description is empty. Any other item type raises an
 * ArgumentException. A null item or a container that is not a FrameworkElement falls back to the
 * base selector.
 */
using LorbeRel.Application.Core.ViewModels.BreachScanner;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.BreachScanner.BreachScannerTabs.Controls
{
    public class LeakItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// These names must match template resource keys reachable from the container, or
        /// FindResource throws.
        /// </summary>
        private static string LeakListItemNoDescription = "LeakListItemNoDescription";
        private static string LeakListItemWithDescription = "LeakListItemWithDescription";

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var frameworkElement = container as FrameworkElement;
            if (frameworkElement == null || item == null)
            {
                // The base DataTemplateSelector returns null here, leaving WPF's default template
                // handling.
                return base.SelectTemplate(item, container);
            }

            if (item is BreachScannerBreachInteractive breachesInteractiveModel)
            {
                // The cast yields null if the resource found is not a DataTemplate.
                return (frameworkElement.FindResource(GetTemplateByDescription(breachesInteractiveModel.Description)) as DataTemplate);
            }

            if (item is BreachScannerBreach breachesModel)
            {
                return (frameworkElement.FindResource(GetTemplateByDescription(breachesModel.Description)) as DataTemplate);
            }

            if (!(item is BreachScannerBreachInteractive) && !(item is BreachScannerBreach))
            {
                throw new ArgumentException($"Expected status type enum. Received: {item}");
            }

            return base.SelectTemplate(item, container);
        }

        private string GetTemplateByDescription(string description)
        {
            // Null and empty descriptions both select the no-description template.
            if (!String.IsNullOrEmpty(description))
            {
                return LeakListItemWithDescription;
            }

            return LeakListItemNoDescription;
        }
    }
}

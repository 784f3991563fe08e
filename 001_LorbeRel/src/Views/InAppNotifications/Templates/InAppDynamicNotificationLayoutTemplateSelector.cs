/*
 * Picks a data template for dynamic notification content based on its HasImage flag; XAML supplies
 * the two templates through the settable properties.
 */
using LorbeRel.Application.ViewModels.InAppNotifications.DynamicModels;
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.InAppNotifications.Templates;

public class InAppDynamicNotificationLayoutTemplateSelector : DataTemplateSelector
{
    public DataTemplate? TemplateWithImage { get; set; }
    public DataTemplate? TemplateWithoutImage { get; set; }

    public override DataTemplate? SelectTemplate(object item, DependencyObject container)
    {
        if (item is DynamicContent dynamicContent)
        {
            return dynamicContent.HasImage ? TemplateWithImage! : TemplateWithoutImage!;
        }

        // Items of any other type fall back to the base selector, which returns null.
        return base.SelectTemplate(item, container);
    }
}

/*
 * Picks a WPF data template for each item: empty device models get the info template, other device
 * models get the device template, and anything else falls back to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.ViewModels.Meshnet.Models;

namespace LorbeRel.Views.Meshnet.Common;

public class MeshnetDeviceModelTemplateSelector : DataTemplateSelector
{
    public DataTemplate InfoItemTemplate { get; set; }
    public DataTemplate DeviceTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // A non-FrameworkElement container or a null item goes straight to the base selector, and
        // a null result throws.
        if (container is not FrameworkElement element || item is null)
        {
            return base.SelectTemplate(item, container) ?? throw new InvalidOperationException();
        }

        // The IsEmpty arm must come first, because the next arm matches every device model.
        var dataTemplate = item switch
        {
            MeshnetDeviceModel { IsEmpty: true } => InfoItemTemplate,
            MeshnetDeviceModel => DeviceTemplate,
            _ => base.SelectTemplate(item, container)
        };

        return dataTemplate ?? throw new InvalidOperationException();
    }
}

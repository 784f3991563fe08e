/*
 * Chooses a side panel item template from the item's view model type. Meshnet add-device items are
 * checked first, then other meshnet items, then server entries with a button. Anything else falls
 * back to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.ViewModels.Common.Lists;
using LorbeRel.Application.ViewModels.Meshnet.SidePanel;

namespace LorbeRel.Views.SidePanel.Common
{
    internal class SidePanelItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MeshnetListItemTemplate { get; set; }
        public DataTemplate MeshnetOffDataTemplate { get; set; }
        public DataTemplate ServerListItemTemplate { get; set; }
        public DataTemplate MeshnetListItemButtonTemplate { get; set; }
        public DataTemplate MeshnetEmptyListDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // With no FrameworkElement container or a null item, the base result is used. If that
            // result is null, an InvalidOperationException is thrown.
            if (container is not FrameworkElement element || item == null)
            {
                return base.SelectTemplate(item, container) ?? throw new InvalidOperationException();
            }

            if (item is MeshnetAddDeviceSidePanelItemViewModel davm)
            {
                // An Uninitialized meshnet state selects the empty-list template, and every other
                // state selects the off template.
                return davm.MeshnetState == Core.Models.Meshnet.MeshnetState.Uninitialized
                    ? MeshnetEmptyListDataTemplate
                    : MeshnetOffDataTemplate;
            }

            if (item is MeshnetSidePanelItemViewModel mvm)
            {
                // The item is treated as a MeshnetDeviceSidePanelItemViewModel. IsButtonElement
                // true picks the button template; false picks the plain list item template.
                return !(mvm as MeshnetDeviceSidePanelItemViewModel).IsButtonElement
                    ? MeshnetListItemTemplate
                    : MeshnetListItemButtonTemplate;
            }

            if (item is ServerListEntryWithButton)
            {
                return ServerListItemTemplate;
            }

            return base.SelectTemplate(item, container);
        }
    }
}

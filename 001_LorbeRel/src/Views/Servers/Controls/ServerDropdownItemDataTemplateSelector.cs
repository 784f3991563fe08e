/*
 * Chooses the data template for server dropdown entries. Content with no ComboBoxItem ancestor,
 * such as the closed box's selected-item view, gets SelectedTemplate. Inside the dropdown list,
 * the type of the ComboBoxItem's Content selects the separator, server row or best-server
 * template. Anything else falls back to the region template. Separator rows are disabled while
 * they are templated, so they cannot be picked.
 */
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.Core.ViewModels.Servers;
using LorbeRelControls.Misc;
using ServersPopupServersSeparatorViewModel = LorbeRel.Application.Core.ViewModels.Servers.ServersPopupServersSeparatorViewModel;

namespace LorbeRel.Views.Servers.Controls
{
    public class ServerDropdownItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectedTemplate { get; set; }

        public DataTemplate RegionTemplate { get; set; }

        public DataTemplate ServersTemplate { get; set; }

        public DataTemplate SeparatorTemplate { get; set; }

        public DataTemplate BestServerTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // If the container is a ComboBoxItem, we need to check if it is in the dropdown or not
            // This is done by checking the parent of the container

            var parent = container.GetParentOfType<ComboBoxItem>();
            // Having no ComboBoxItem ancestor means the content is drawn in the selection box
            // rather than in the list.
            if (parent == null)
            {
                return SelectedTemplate;
            }

            // The decision uses the ComboBoxItem's Content rather than the item argument.
            if (parent.Content is ServersPopupServersSeparatorViewModel ||
                parent.Content is ServersPopupRegionSeparatorViewModel)
            {
                // Setting IsEnabled here is a side effect of template selection, and it is applied
                // each time a separator is templated.
                parent.IsEnabled = false;

                return SeparatorTemplate;
            }

            if (parent.Content is ServersPopupServerRowViewModel)
            {
                return ServersTemplate;
            }
            if (parent.Content is ServersPopupFastestRegionViewModel ||
                parent.Content is ServersPopupFastestServerViewModel)
            {
                return BestServerTemplate;
            }

            // Any content that no check above matched, region entries included, gets this
            // template.
            return RegionTemplate;
        }
    }
}

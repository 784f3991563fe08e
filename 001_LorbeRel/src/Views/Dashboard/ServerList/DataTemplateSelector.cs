/*
 * Three template selectors choose a template from the runtime type of the data item. Two map
 * server-list models, or their group types, to matching template properties. The third splits
 * items into collections and single items for hierarchical views. Any unset template, or any type
 * that matches nothing, falls back to the base selector, which returns null.
 */
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.ViewModels.Dashboard.ServerList.Grouping;
using LorbeRel.Application.ViewModels.Dashboard.ServerList.Models;

namespace LorbeRel.Views.Dashboard.ServerList
{
    public class FilteredServerListItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ServersTemplate { get; set; }
        public DataTemplate CityTemplate { get; set; }
        public DataTemplate CountryTemplate { get; set; }
        public DataTemplate SpecialtyServersTemplate { get; set; }
        public DataTemplate MeshnetDeviceTemplate { get; set; }

        /// <summary>
        /// A null item matches no type arm and reaches the default arm; a subclass of a listed
        /// model also receives that model's template.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return item switch
            {
                Server _ => ServersTemplate ?? base.SelectTemplate(item, container),
                City _ => CityTemplate ?? base.SelectTemplate(item, container),
                Country _ => CountryTemplate ?? base.SelectTemplate(item, container),
                SpecialtyGroup _ => SpecialtyServersTemplate ?? base.SelectTemplate(item, container),
                MeshnetDevice _ => MeshnetDeviceTemplate ?? base.SelectTemplate(item, container),
                _ => base.SelectTemplate(item, container)
            };
        }
    }

    /// <summary>
    /// This template selector only provides template for root and child
    /// </summary>
    internal class RootChildTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both are hierarchical templates, so the root template can supply the children and their
        /// item template.
        /// </summary>
        public HierarchicalDataTemplate RootTemplate { get; set; }
        public HierarchicalDataTemplate ChildTemplate { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Any IEnumerable counts as a root, strings included, so a string item gets
            // RootTemplate; everything else, null included, gets ChildTemplate.
            if (item is System.Collections.IEnumerable) 
                return RootTemplate ?? base.SelectTemplate(item, container);
            return ChildTemplate ?? base.SelectTemplate(item, container);
        }
    }

    public class ServerListTabContentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ServersGroupTemplate { get; set; }
        public DataTemplate CityGroupTemplate { get; set; }
        public DataTemplate CountryGroupTemplate { get; set; }
        public DataTemplate SpecialtyServersGroupTemplate { get; set; }
        public DataTemplate MeshnetDeviceGroupTemplate { get; set; }

        /// <summary>
        /// This mirrors the item selector above one level up: each group type that fills a
        /// server-list tab maps to its own template property.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return item switch
            {
                ServersGroup _ => ServersGroupTemplate ?? base.SelectTemplate(item, container),
                CityGroup _ => CityGroupTemplate ?? base.SelectTemplate(item, container),
                CountryGroup _ => CountryGroupTemplate ?? base.SelectTemplate(item, container),
                SpecialtyServersGroup _ => SpecialtyServersGroupTemplate ?? base.SelectTemplate(item, container),
                MeshnetDeviceGroup _ => MeshnetDeviceGroupTemplate ?? base.SelectTemplate(item, container),
                _ => base.SelectTemplate(item, container)
            };
        }
    }
}

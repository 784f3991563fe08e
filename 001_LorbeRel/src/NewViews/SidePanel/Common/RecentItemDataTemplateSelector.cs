/*
 * Chooses the display template for each entry in the side panel's recents list from its
 * RecentType. Country, city and region entries share CountryTemplate; the four server-group kinds
 * share CategoryTemplate; quick connect and Meshnet each get their own. Any item that is not a
 * SidePanelRecentViewModel, or whose type matches no case, falls back to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.Core.ViewModels.SidePanel;
using LorbeRel.Core.Models.RecentsServers;

namespace LorbeRel.NewViews.SidePanel.Common
{
    internal class RecentItemDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// The four template properties are meant to be set where the selector is declared; a
        /// template left unset makes its cases return null.
        /// </summary>
        public DataTemplate CountryTemplate { get; set; }
        public DataTemplate CategoryTemplate { get; set; }
        public DataTemplate QuickConnectDataTemplate { get; set; }
        public DataTemplate MeshnetDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is SidePanelRecentViewModel recentViewModel))
            {
                return base.SelectTemplate(item, container);
            }

            switch (recentViewModel.RecentType)
            {
                case RecentType.Country:
                case RecentType.City:
                case RecentType.Region:
                    return CountryTemplate;
                case RecentType.SpecialtyGroup:
                case RecentType.StandardGroup:
                case RecentType.Obfuscated:
                case RecentType.Dedicated:
                    return CategoryTemplate;
                case RecentType.QuickConnect:
                    return QuickConnectDataTemplate;
                case RecentType.Meshnet:
                    return MeshnetDataTemplate;
            }

            return base.SelectTemplate(item, container);
        }
    }
}

/*
 * Chooses a data template for a recent-item entry from its RecentType, with several recent kinds
 * sharing one template.
 */
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.ViewModels.SidePanel;
using LorbeRel.Core.Models.RecentsServers;

namespace LorbeRel.Views.SidePanel.Common
{
    internal class RecentItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CountryTemplate { get; set; }
        public DataTemplate CategoryTemplate { get; set; }
        public DataTemplate QuickConnectDataTemplate { get; set; }
        public DataTemplate MeshnetDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items that are not SidePanelRecentViewModel go to the base selector, which returns
            // null for a plain DataTemplateSelector.
            if (item is not SidePanelRecentViewModel recentVm)
            {
                return base.SelectTemplate(item, container);
            }

            // For example, CountryWithGroupRecentServer and CountryRecentServer both get
            // CountryTemplate. A template property left unset yields null, and unlisted kinds fall
            // back to the base selector.
            return recentVm.RecentType switch
            {
                RecentType.CountryRecentServer or RecentType.CountryWithGroupRecentServer
                    or RecentType.CountryWithSearchRecentServer => CountryTemplate,
                RecentType.CategoryRecentsServer or RecentType.DoubleVpnRecentsServer
                    or RecentType.P2pRecentsServer or RecentType.TorRecentsServer => CategoryTemplate,
                RecentType.QuickConnectRecent => QuickConnectDataTemplate,
                RecentType.MeshnetServer => MeshnetDataTemplate,
                _ => base.SelectTemplate(item, container)
            };
        }
    }
}

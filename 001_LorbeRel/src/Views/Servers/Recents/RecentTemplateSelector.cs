namespace LorbeRel.Views.Servers.Recents;

using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.ViewModels.Servers.Recents;
using LorbeRel.Core.Models.RecentsServers;

/// <summary>
/// Selector template for recent items.
/// </summary>
internal class RecentTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Gets or sets the meshnet template.
    /// </summary>
    public DataTemplate? MeshnetTemplate { get; set; }

    /// <summary>
    /// Gets or sets the vpn template.
    /// </summary>
    public DataTemplate? VpnTemplate { get; set; }

    /// <inheritdoc/>
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Items that are not RecentsEntry fall back to the base selector, which returns null.
        if (item is not RecentsEntry recentsEntry)
        {
            return base.SelectTemplate(item, container);
        }

        // Only mesh-network entries get MeshnetTemplate; every other RecentType gets VpnTemplate.
        // Both must be set, or null is returned.
        return recentsEntry.Type == RecentType.NetworkMesh
               ? MeshnetTemplate!
               : VpnTemplate!;
    }
}

/*
 * A NavigationBar subtype that only overrides its default style key, so its own style is applied
 * instead of NavigationBar's.
 */
using Melranex.UI.Controls.Controls.Bars;
using System.Windows;

namespace LorbeRel.Views.Meshnet.Controls
{
    public class MeshnetTrafficRoutingListItem : NavigationBar
    {
        static MeshnetTrafficRoutingListItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeshnetTrafficRoutingListItem), new FrameworkPropertyMetadata(typeof(MeshnetTrafficRoutingListItem)));
        }
    }
}

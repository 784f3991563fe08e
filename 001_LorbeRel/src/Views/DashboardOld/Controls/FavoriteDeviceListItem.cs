/*
 * A control with no properties of its own; its appearance comes entirely from the default style
 * keyed by FavoriteDeviceListItem.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.DashboardOld.Controls
{
    public class FavoriteDeviceListItem : Control
    {
        static FavoriteDeviceListItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FavoriteDeviceListItem), new FrameworkPropertyMetadata(typeof(FavoriteDeviceListItem)));
        }
    }
}

/*
 * A NavigationBar subtype whose only change is pointing its default style key at itself, so it
 * takes its own style.
 */
using Melranex.UI.Controls.Controls.Bars;
using System.Windows;

namespace LorbeRel.Views.Meshnet.Controls
{
    public class MeshnetFileSharingListItem : NavigationBar
    {
        static MeshnetFileSharingListItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeshnetFileSharingListItem), new FrameworkPropertyMetadata(typeof(MeshnetFileSharingListItem)));
        }
    }
}

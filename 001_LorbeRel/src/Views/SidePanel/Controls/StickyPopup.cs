/*
 * Positions a window-aware popup to the right of its target, vertically centred on it, through a
 * custom placement callback.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Melranex.UI.Controls.Helpers;
using LorbeRel.Views.Servers.Controls;

namespace LorbeRel.Views.SidePanel.Controls;

public class StickyPopup : WindowAwarePopup
{
    public StickyPopup()
    {
        Placement = PlacementMode.Custom;
        // Combining delegates appends this callback; with several attached, the popup uses the
        // last one's return value, which is this one's.
        CustomPopupPlacementCallback = CustomPopupPlacementCallback + PopupPlacementCallback;
    }

    private CustomPopupPlacement[] PopupPlacementCallback(
        Size popupSize,
        Size targetSize,
        Point offset
    )
    {
        // Example: target 100×40, popup height 200, margins 10 and 4, scale 1.5 give x =
        // (100+10-2)×1.5 = 162 and y = -100+20+6 = -74; on y only the margin is scaled.
        var scale = DisplayHelper.GetWindowsDisplayScaling();
        var x = (targetSize.Width + Margin.Left - 2) * scale;
        var y = (popupSize.Height / -2) + (targetSize.Height / 2) + (Margin.Top * scale);

        var placement = new Point(x, y);
        return [new CustomPopupPlacement(placement, PopupPrimaryAxis.Vertical)];
    }
}

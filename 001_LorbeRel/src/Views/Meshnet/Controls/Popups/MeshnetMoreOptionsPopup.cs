/*
 * Popup that opens under its placement target, overlapping the target's bottom by 12 units, by
 * supplying its own placement callback.
 */
using LorbeRel.Views.Servers.Controls;
using static System.Windows.Controls.Primitives.PlacementMode;
using static System.Windows.Controls.Primitives.PopupPrimaryAxis;

namespace LorbeRel.Views.Meshnet.Controls.Popups;

public class MeshnetMoreOptionsPopup : WindowAwarePopup
{
    public MeshnetMoreOptionsPopup()
    {
        // With Custom placement, WPF asks PopupPlacementCallback for the position.
        Placement = Custom;
        CustomPopupPlacementCallback += PopupPlacementCallback;
    }

    private System.Windows.Controls.Primitives.CustomPopupPlacement[] PopupPlacementCallback(System.Windows.Size popupsize, System.Windows.Size targetsize, System.Windows.Point offset)
    {
        // The single candidate aligns the popup's left edge with the target's left edge; Vertical
        // lets WPF flip it vertically if it would go off screen.
        return new System.Windows.Controls.Primitives.CustomPopupPlacement[]
        {
            new(new System.Windows.Point(0, targetsize.Height - 12), Vertical),
        };
    }
}

/*
 * Popup whose custom placement centres it horizontally under its target, shifted by fixed offsets
 * scaled to the display.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Melranex.UI.Controls.Helpers;
using LorbeRel.Views.Servers.Controls;

namespace LorbeRel.Views.InAppNotifications.Controls;

public class InAppNotificationPopup : WindowAwarePopup
{
    public InAppNotificationPopup()
    {
        Placement = PlacementMode.Custom;
        CustomPopupPlacementCallback += PopupPlacementCallback;
    }

    /// <summary>
    /// The offset argument is ignored. Example: target 400x40, popup 200x100, scaling 1.0 gives x =
    /// (400 - 200) / 2 - 19 = 81 and y = 20 + 10 = 30. With scaling 1.5 this becomes x = 71.5 and y
    /// = 35.
    /// </summary>
    private CustomPopupPlacement[] PopupPlacementCallback(Size popupsize, Size targetsize, Point offset)
    {
        var scaling = DisplayHelper.GetWindowsDisplayScaling();

        var point = new Point((targetsize.Width - popupsize.Width) / 2 - (19 * scaling), targetsize.Height / 2 + (10 * scaling));

        return new CustomPopupPlacement[]
        {
            new(point, PopupPrimaryAxis.Vertical)
        };
    }
}

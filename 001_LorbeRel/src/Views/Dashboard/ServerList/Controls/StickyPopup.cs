/*
 * Opens a popup beside its target, vertically centred, by using custom placement with one computed
 * position.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Melranex.UI.Controls.Helpers;
using LorbeRel.Views.Servers.Controls;

namespace LorbeRel.Views.Dashboard.ServerList.Controls
{
    public class StickyPopup : WindowAwarePopup
    {
        public StickyPopup()
        {
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback += PopupPlacementCallback;
        }

        private CustomPopupPlacement[] PopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            double windowsDisplayScaling = DisplayHelper.GetWindowsDisplayScaling();
            // The horizontal offset lies past the target's right edge, shifted by the left margin
            // minus two, then scaled.
            double x = (targetSize.Width + Margin.Left - 2.0) * windowsDisplayScaling;
            // A 100-high popup on a 40-high target gives -50 + 20 = -30, plus the scaled top
            // margin.
            double y = popupSize.Height / -2.0 + targetSize.Height / 2.0 + Margin.Top * windowsDisplayScaling;
            Point p = new Point(x, y);
            return new CustomPopupPlacement[1]
            {
                new CustomPopupPlacement(p, PopupPrimaryAxis.Vertical)
            };
        }
    }
}

/*
 * Popup placed by a custom callback just right of its target and centred vertically on it.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace LorbeRel.Views.Servers.Controls
{
    public class StickyPopup : WindowAwarePopup
    {
        public StickyPopup()
        {
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback += PopupPlacementCallback;
        }

        private CustomPopupPlacement[] PopupPlacementCallback(Size popupsize, Size targetsize, Point offset)
        {
            // For example, a popup 100 high and a target 40 high give y = -50 + 20 = -30, so the
            // two vertical centres line up.
            var point = new Point(targetsize.Width, popupsize.Height / -2d + (targetsize.Height / 2d));

            return new[]
            {
                new CustomPopupPlacement(point, PopupPrimaryAxis.Vertical)
            };
        }
    }
}

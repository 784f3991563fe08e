/*
 * Popup that positions itself through a custom placement callback, below its target with a 10-unit
 * gap and with its right edge aligned to the target's right edge.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace LorbeRel.Views.Servers.Controls
{
    public class FeedbackPopup : WindowAwarePopup
    {
        public FeedbackPopup()
        {
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback += PopupPlacementCallback;
        }

        private CustomPopupPlacement[] PopupPlacementCallback(Size popupsize, Size targetsize, Point offset)
        {
            // For example, a target 200 wide and 30 high with a popup 120 wide gives (80, 40) from
            // the target's top-left corner.
            var point = new Point(targetsize.Width - popupsize.Width, targetsize.Height + 10);

            return new[]
            {
                new CustomPopupPlacement(point, PopupPrimaryAxis.Vertical)
            };
        }
    }
}

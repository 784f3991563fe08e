/*
 * Positions a window-aware popup to the right of its target and centred vertically on it, and
 * raises the outside action only while it is open and the pointer is outside it.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Melranex.UI.Controls.Helpers;
using LorbeRel.Views.Servers.Controls;

namespace LorbeRel.Views.Servers.ServerList.Controls
{
    public class StickyPopup : WindowAwarePopup
    {
        /// <summary>
        /// Custom placement makes WPF call PopupPlacementCallback to get the position, instead of
        /// using a built-in mode.
        /// </summary>
        public StickyPopup()
        {
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback += PopupPlacementCallback;
        }

        /// <summary>
        /// Clicks while the popup is closed, or while the pointer is over the popup itself, do not
        /// count as outside actions.
        /// </summary>
        protected override void TryRaiseOutsideAction(object sender, RoutedEventArgs e)
        {
            if (IsOpen && !IsMouseOver)
            {
                RaiseOutsideAction();
            }
        }

        /// <summary>
        /// Offsets are relative to the target: the popup starts at the target's right edge plus the
        /// left margin minus 2, scaled by display scaling. Its vertical centre is aligned with the
        /// target's centre; only Margin.Top is scaled. Example: popup height 200 and target height
        /// 40 with no margin give -100 + 20 = -80.
        /// </summary>
        private CustomPopupPlacement[] PopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            var displayScaling = DisplayHelper.GetWindowsDisplayScaling();
            var horizontalOffset = (targetSize.Width + Margin.Left - 2) * displayScaling;
            var verticalOffset = (popupSize.Height / -2.0) + (targetSize.Height / 2.0) + Margin.Top * displayScaling;

            var popupPoint = new Point(horizontalOffset, verticalOffset);

            return new[]
            {
                new CustomPopupPlacement(popupPoint, PopupPrimaryAxis.Vertical),
            };
        }
    }
}

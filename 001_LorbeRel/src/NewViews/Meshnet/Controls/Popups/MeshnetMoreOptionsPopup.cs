/*
 * Popup that WPF places through the custom callback hooked up in the constructor.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using LorbeRel.Views.Servers.Controls;

namespace LorbeRel.NewViews.Meshnet.Controls.Popups
{
    public class MeshnetMoreOptionsPopup : WindowAwarePopup
    {
        public MeshnetMoreOptionsPopup()
        {
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback += PopupPlacementCallback;
        }

        /// <summary>
        /// Offers one placement at the target's left edge, its top 12 units above the target's
        /// bottom; a 40-high target puts it at y 28.
        /// </summary>
        private CustomPopupPlacement[] PopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            return new[]
            {
                new CustomPopupPlacement(
                    new Point(0, targetSize.Height - 12),
                    PopupPrimaryAxis.Vertical)
            };
        }
    }
}

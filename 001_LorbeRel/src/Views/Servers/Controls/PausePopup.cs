/*
 * Popup placed below its target by a custom callback. Its left edge sits back from the target's
 * right edge by a width read from the data context.
 */
using LorbeRel.Application.Core.ViewModels.Status;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace LorbeRel.Views.Servers.Controls
{
    public class PausePopup : WindowAwarePopup
    {
        private int _disconnectButtonWidth;

        public PausePopup()
        {
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback += PopupPlacementCallback;
        }

        private CustomPopupPlacement[] PopupPlacementCallback(Size popupsize, Size targetsize, Point offset)
        {
            // When the data context is not a ConnectedStatusViewModel, the last width read is
            // kept; before any read it is 0, which puts the popup's left edge at the target's
            // right edge.
            if (DataContext is ConnectedStatusViewModel dataContext)
            {
                _disconnectButtonWidth = dataContext.DisconnectButtonWidth;
            }

            var point = new Point(targetsize.Width - _disconnectButtonWidth, targetsize.Height);

            return new[]
            {
                new CustomPopupPlacement(point, PopupPrimaryAxis.Vertical)
            };
        }
    }
}

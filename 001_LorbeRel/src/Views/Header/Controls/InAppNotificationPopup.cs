using System.Windows;
using System.Windows.Controls.Primitives;

namespace LorbeRel.Views.Header.Controls
{
  /// <summary>
  /// Control to display in-app notification bar popup. It is meant to always be shown in main window and always accessible.
  /// Automatically adjusts position when window is moved around the screen.
  /// </summary>
  public class InAppNotificationPopup : Servers.Controls.WindowAwarePopup
  {
    public InAppNotificationPopup()
    {
      Placement = PlacementMode.Custom;
      CustomPopupPlacementCallback += PopupPlacementCallback;
    }

    private CustomPopupPlacement[] PopupPlacementCallback(Size popupsize, Size targetsize, Point offset)
    {
      // Centers the popup horizontally on the target and puts its top 3 units below the target's
      // middle. For example, a 400x40 target and a 300-wide popup give (50, 23).
      var place = new Point((targetsize.Width - popupsize.Width) / 2, targetsize.Height / 2 + 3);
      return new[]
        {
          new CustomPopupPlacement(place, PopupPrimaryAxis.Vertical)
      };
    }
  }
}

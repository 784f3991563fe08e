// Stands in for ToastNotifications (not served): places the messages in a corner of a window.
using System.Windows;

namespace ToastNotifications.Position
{
    public class WindowPositionProvider
    {
        public WindowPositionProvider(Window parentWindow, Corner corner, double offsetX, double offsetY)
        {
            ParentWindow = parentWindow;
            Corner = corner;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        public Window ParentWindow { get; }

        public Corner Corner { get; }

        public double OffsetX { get; }

        public double OffsetY { get; }

        /// <summary>
        /// The top-left screen point of a panel of the given size.
        /// </summary>
        public Point GetPosition(double width, double height)
        {
            var left = ParentWindow?.Left ?? 0;
            var top = ParentWindow?.Top ?? 0;
            var parentWidth = ParentWindow?.ActualWidth ?? SystemParameters.WorkArea.Width;
            var parentHeight = ParentWindow?.ActualHeight ?? SystemParameters.WorkArea.Height;
            var x = Corner is Corner.TopLeft or Corner.BottomLeft ? left + OffsetX : left + parentWidth - width - OffsetX;
            var y = Corner is Corner.TopLeft or Corner.TopRight ? top + OffsetY : top + parentHeight - height - OffsetY;
            return new Point(x, y);
        }
    }
}

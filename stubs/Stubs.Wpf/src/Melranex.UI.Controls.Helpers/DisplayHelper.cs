// Stands in for the maker's UI controls library (Melranex.UI.Controls.Helpers.DisplayHelper): the display's scaling.
using System.Windows;
using System.Windows.Media;

namespace Melranex.UI.Controls.Helpers
{
    public static class DisplayHelper
    {
        /// <summary>
        /// Device pixels per WPF unit of the main window (1.0 at 96 DPI), 1.0 without a window.
        /// </summary>
        public static double GetWindowsDisplayScaling()
        {
            var window = Application.Current?.MainWindow;
            return window == null ? 1.0 : VisualTreeHelper.GetDpi(window).DpiScaleX;
        }
    }
}

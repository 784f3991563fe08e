// Stands in for the maker's UI controls library (Melranex.UI.Controls): display facts.
using System.Windows;
using System.Windows.Media;

namespace Melranex.UI.Controls.Helpers
{
    public static class DisplayHelper
    {
        /// <summary>
        /// The scaling Windows applies to the main window's display (1.0 = 96 DPI).
        /// </summary>
        public static double GetWindowsDisplayScaling()
        {
            var window = Application.Current?.MainWindow;
            return window == null ? 1.0 : VisualTreeHelper.GetDpi(window).DpiScaleX;
        }
    }
}

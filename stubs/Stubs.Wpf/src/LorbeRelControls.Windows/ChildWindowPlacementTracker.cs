// Stands in for the LorbeRelControls library (LorbeRelControls.Windows.ChildWindowPlacementTracker): keeps a
// window's owned windows centred on it while it moves or resizes.
using System;
using System.Windows;

namespace LorbeRelControls.Windows
{
    public static class ChildWindowPlacementTracker
    {
        public static void StartAdjustingPlacementToCenter(Window window)
        {
            EventHandler center = (s, e) => CenterOwnedWindows(window);
            window.LocationChanged += center;
            window.SizeChanged += (s, e) => CenterOwnedWindows(window);
        }

        private static void CenterOwnedWindows(Window window)
        {
            foreach (Window owned in window.OwnedWindows)
            {
                owned.Left = window.Left + ((window.ActualWidth - owned.ActualWidth) / 2);
                owned.Top = window.Top + ((window.ActualHeight - owned.ActualHeight) / 2);
            }
        }
    }
}

// Stands in for the LorbeRel controls library (LorbeRelControls): keeps child windows centred on their owner while it moves or resizes.
using System;
using System.Windows;
using Melranex.UI.Controls.Controls.Window;

namespace LorbeRelControls.Windows
{
    public static class ChildWindowPlacementTracker
    {
        public static void StartAdjustingPlacementToCenter(Window owner)
        {
            owner.LocationChanged += AdjustOwnedWindows;
            owner.SizeChanged += (sender, _) => AdjustOwnedWindows(sender, EventArgs.Empty);
        }

        private static void AdjustOwnedWindows(object sender, EventArgs e)
        {
            foreach (var window in ((Window)sender).OwnedWindows)
            {
                (window as ChildWindow)?.UpdateWindowLocation();
            }
        }
    }
}

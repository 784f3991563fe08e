// Stands in for the maker's UI controls library (Melranex.UI.Controls.Helpers): places a panel's tooltip beside the element it belongs to.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melranex.UI.Controls.Helpers
{
    public static class PanelPlacementCalculator
    {
        public static void OnToolTipOpening(object sender, ToolTipEventArgs e)
        {
            if (sender is DependencyObject element)
            {
                ToolTipService.SetPlacement(element, PlacementMode.Right);
            }
        }
    }
}

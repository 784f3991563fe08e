/*
 * Code-behind for the map item tooltip; it only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Map.Pins.Templates;

public partial class MapItemTooltip: UserControl
{
    public MapItemTooltip()
    {
        InitializeComponent();
    }
}

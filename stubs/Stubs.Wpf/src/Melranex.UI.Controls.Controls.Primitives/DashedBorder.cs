// Stands in for the maker's UI controls library (Melranex.UI.Controls): a border that can be drawn dashed (a plain border here).
using System.Windows.Controls;

namespace Melranex.UI.Controls.Controls.Primitives
{
    public class DashedBorder : Border
    {
        public bool UseDashedBorder { get; set; }
    }
}

// Stands in for the maker's UI controls library (Melranex.UI.Controls): an icon control (blank here).
using System.Windows.Controls;

namespace Melranex.UI.Controls.Controls
{
    public class Icon : Control
    {
    }
}

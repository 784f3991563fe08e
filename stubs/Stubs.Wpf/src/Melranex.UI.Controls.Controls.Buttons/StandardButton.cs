// Stands in for the maker's UI controls library (Melranex.UI.Controls): a button style of its own (plain WPF button here).
using System.Windows.Controls;

namespace Melranex.UI.Controls.Controls.Buttons
{
    public class StandardButton : Button
    {
    }
}

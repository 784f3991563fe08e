// Stands in for the maker's UI controls library (Melranex.UI.Controls): a bar with a title and an action control.
using System.Windows.Controls;

namespace Melranex.UI.Controls.Controls.Bars
{
    public class ActionBar : ContentControl
    {
    }
}

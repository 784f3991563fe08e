// Stands in for the maker's UI controls library (Melranex.UI.Controls): a bar that leads to another page.
using System.Windows.Controls;

namespace Melranex.UI.Controls.Controls.Bars
{
    public class NavigationBar : ContentControl
    {
    }
}

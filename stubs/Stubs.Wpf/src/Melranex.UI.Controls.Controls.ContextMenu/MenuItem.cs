// Stands in for the maker's UI controls library (Melranex.UI.Controls): a context menu item (plain WPF menu item).
namespace Melranex.UI.Controls.Controls.ContextMenu
{
    public class MenuItem : System.Windows.Controls.MenuItem
    {
    }
}

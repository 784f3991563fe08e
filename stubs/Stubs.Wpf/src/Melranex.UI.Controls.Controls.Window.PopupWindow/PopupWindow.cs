// Stands in for the maker's UI controls library (Melranex.UI.Controls): a pop-up window owned by the main window.
namespace Melranex.UI.Controls.Controls.Window.PopupWindow
{
    public class PopupWindow : MelranexWindow
    {
    }
}

// Stands in for the maker's UI controls library (Melranex.UI.Controls): a dialog window owned by the main window.
namespace Melranex.UI.Controls.Controls.Window.Dialog
{
    public class Dialog : MelranexWindow
    {
    }
}

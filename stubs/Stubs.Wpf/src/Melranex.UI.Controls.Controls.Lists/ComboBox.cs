// Stands in for the maker's UI controls library (Melranex.UI.Controls): its combo box (plain WPF combo box here).
namespace Melranex.UI.Controls.Controls.Lists
{
    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }
}

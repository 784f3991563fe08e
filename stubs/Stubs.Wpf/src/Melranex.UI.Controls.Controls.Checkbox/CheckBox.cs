// Stands in for the maker's UI controls library (Melranex.UI.Controls): its check box (plain WPF check box here).
namespace Melranex.UI.Controls.Controls.Checkbox
{
    public class CheckBox : System.Windows.Controls.CheckBox
    {
    }
}

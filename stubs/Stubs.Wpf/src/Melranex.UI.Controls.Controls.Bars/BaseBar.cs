// Stands in for the maker's UI controls library (Melranex.UI.Controls): a plain bar holding its content.
using System.Windows.Controls;

namespace Melranex.UI.Controls.Controls.Bars
{
    public class BaseBar : ContentControl
    {
    }
}

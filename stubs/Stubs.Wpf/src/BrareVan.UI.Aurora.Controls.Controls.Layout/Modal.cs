// Stands in for the maker's Aurora UI library (BrareVan.UI.Aurora.Controls): a modal panel shown over a page (plain content control).
using System.Windows.Controls;

namespace BrareVan.UI.Aurora.Controls.Controls.Layout
{
    public class Modal : ContentControl
    {
    }
}

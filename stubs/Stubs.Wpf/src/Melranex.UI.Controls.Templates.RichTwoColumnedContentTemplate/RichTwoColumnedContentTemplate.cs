// Stands in for the maker's UI controls library (BrareVan.UI.Controls assembly): a two-column content layout (plain content control here).
using System.Windows.Controls;

namespace Melranex.UI.Controls.Templates.RichTwoColumnedContentTemplate
{
    public class RichTwoColumnedContentTemplate : ContentControl
    {
    }
}

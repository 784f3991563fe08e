// Stands in for the maker's UI controls library (Melranex.UI.Controls): a hyperlink for flow documents (plain WPF hyperlink here).
using System.Windows.Documents;

namespace Melranex.UI.Controls.FlowDocument.HyperLink
{
    public class FlowDocumentHyperlink : Hyperlink
    {
    }
}

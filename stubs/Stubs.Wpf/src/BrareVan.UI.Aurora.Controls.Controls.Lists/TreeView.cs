// Stands in for the maker's Aurora UI library (BrareVan.UI.Aurora.Controls): its tree view (plain WPF tree view here).
namespace BrareVan.UI.Aurora.Controls.Controls.Lists
{
    public class TreeView : System.Windows.Controls.TreeView
    {
        protected override System.Windows.DependencyObject GetContainerForItemOverride() => new TreeViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeViewItem;
    }
}

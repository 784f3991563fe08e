// Stands in for the maker's Aurora UI library (BrareVan.UI.Aurora.Controls): its tree view item.
namespace BrareVan.UI.Aurora.Controls.Controls.Lists
{
    public class TreeViewItem : System.Windows.Controls.TreeViewItem
    {
        protected override System.Windows.DependencyObject GetContainerForItemOverride() => new TreeViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeViewItem;
    }
}

// Stands in for the maker's Aurora UI library (BrareVan.UI.Aurora.Controls): visual tree look-up of an ancestor by type.
using System.Windows;
using System.Windows.Media;

namespace BrareVan.UI.Aurora.Controls.Extensions
{
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T (visual, else logical parent), or null.
        /// </summary>
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var parent = child == null ? null : VisualTreeHelper.GetParent(child) ?? LogicalTreeHelper.GetParent(child);
            while (parent != null && parent is not T)
            {
                parent = VisualTreeHelper.GetParent(parent) ?? LogicalTreeHelper.GetParent(parent);
            }

            return parent as T;
        }
    }
}

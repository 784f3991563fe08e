// Stands in for the maker's UI controls library (Melranex.UI.Controls.Extensions): visual tree look-ups.
using System.Windows;
using System.Windows.Media;

namespace Melranex.UI.Controls.Extensions
{
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T, or null.
        /// </summary>
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var parent = child == null ? null : (VisualTreeHelper.GetParent(child) ?? LogicalTreeHelper.GetParent(child));
            while (parent != null && parent is not T)
            {
                parent = VisualTreeHelper.GetParent(parent) ?? LogicalTreeHelper.GetParent(parent);
            }

            return parent as T;
        }
    }
}

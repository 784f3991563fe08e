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

        /// <summary>
        /// The first descendant of type T with the name (any name when empty), depth first, or null.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T match && (string.IsNullOrEmpty(childName) || (child as FrameworkElement)?.Name == childName))
                {
                    return match;
                }

                var found = child.FindChild<T>(childName);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}

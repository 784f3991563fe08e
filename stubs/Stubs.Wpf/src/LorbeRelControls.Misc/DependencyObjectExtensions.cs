// Stands in for the LorbeRel controls library (LorbeRelControls): visual tree look-up of an ancestor by type.
using System.Windows;
using System.Windows.Media;

namespace LorbeRelControls.Misc
{
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// The nearest visual ancestor of type T, or null.
        /// </summary>
        public static T GetParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = element == null ? null : VisualTreeHelper.GetParent(element);
            while (parent != null && parent is not T)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as T;
        }
    }
}

// Stands in for the maker's UI controls library (Melranex.UI.Controls): visual tree look-ups (children by type).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melranex.UI.Controls.Extensions
{
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// The first visual descendant of type T (depth first), or null.
        /// </summary>
        public static T GetChildOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            foreach (var child in element.FindChildren<T>())
            {
                return child;
            }

            return null;
        }

        /// <summary>
        /// Every visual descendant of type T, depth first.
        /// </summary>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject element) where T : DependencyObject
        {
            if (element == null)
            {
                yield break;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T found)
                {
                    yield return found;
                }

                foreach (var descendant in child.FindChildren<T>())
                {
                    yield return descendant;
                }
            }
        }
    }
}

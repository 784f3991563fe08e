using System.Windows;
using System.Windows.Input;

namespace LorbeRel.Application.Core.ViewModels.Meshnet.Lists
{
    public static class MeshnetViewHelpers
    {
        /// <summary>
        /// Takes the wheel from the inner list and raises it again on the list's parent, so the
        /// page around the list scrolls.
        /// </summary>
        public static void BubbleUpMouseWheelEvent(object sender, MouseWheelEventArgs e)
        {
            if (e.Handled || sender is not FrameworkElement { Parent: UIElement parent })
            {
                return;
            }

            e.Handled = true;
            parent.RaiseEvent(new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = sender
            });
        }
    }
}

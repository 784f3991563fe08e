/*
 * An attached property that, when set to true on a ListBox, takes over unmodified arrow keys so
 * they only move keyboard focus between items. Left and Right step focus to the previous or next
 * item container by index. Up and Down use WPF's directional focus traversal instead.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorbeRel.Views.Connection.Dashboard.Controls;

/// <summary>
/// Keeps UX of ListBox similar like previously set <see href="ListBoxFocusKeeperBehavior"/>.
/// </summary>
public static class ListBoxArrowKeysNavigation
{
    public static readonly DependencyProperty ArrowKeysMoveFocusOnlyProperty =
        DependencyProperty.RegisterAttached(
            nameof(ArrowKeysMoveFocusOnlyProperty).Replace("Property", string.Empty),
            typeof(bool),
            typeof(ListBoxArrowKeysNavigation),
            new PropertyMetadata(false, ArrowKeysMoveFocusOnlyChangedCallback));

    public static void SetArrowKeysMoveFocusOnly(DependencyObject element, bool value)
    {
        element.SetValue(ArrowKeysMoveFocusOnlyProperty, value);
    }

    public static bool GetArrowKeysMoveFocusOnly(DependencyObject element)
    {
        return (bool)element.GetValue(ArrowKeysMoveFocusOnlyProperty);
    }

    private static void ArrowKeysMoveFocusOnlyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        if (sender is not ListBox listBox)
        {
            return;
        }

        // Removing the handler before adding it keeps at most one attached, however often the
        // value is set. Setting the value to false leaves the handler detached.
        listBox.PreviewKeyDown -= PreviewKeyDownEventHandler;
        if (e.NewValue is bool newValue && newValue)
        {
            listBox.PreviewKeyDown += PreviewKeyDownEventHandler;
        }
    }

    private static void PreviewKeyDownEventHandler(object sender, KeyEventArgs e)
    {
        // Modified keys, non-arrow keys and sources that are not DependencyObjects keep the
        // ListBox's default handling.
        if (sender is not ListBox { } listBox || Keyboard.Modifiers != ModifierKeys.None
            || e.Key is not (Key.Left or Key.Right or Key.Up or Key.Down)
            || e.OriginalSource is not DependencyObject focusedElement)
        {
            return;
        }

        // Marking the event handled in the preview stage stops the ListBox's own KeyDown arrow
        // handling from running afterwards.
        e.Handled = true;
        var previousSelectionMode = listBox.SelectionMode;
        // Multiple mode lasts only for the move, and the finally block restores the earlier mode
        // even if MoveFocus throws.
        listBox.SelectionMode = SelectionMode.Multiple;
        try
        {
            MoveFocus(listBox, focusedElement, e.Key);
        }
        finally
        {
            listBox.SelectionMode = previousSelectionMode;
        }
    }

    private static void MoveFocus(ListBox listBox, DependencyObject focusedElement, Key key)
    {
        switch (key)
        {
            case Key.Left:
                FocusItemAtOffset(listBox, focusedElement, -1);
                break;

            case Key.Right:
                FocusItemAtOffset(listBox, focusedElement, 1);
                break;

            case Key.Up:
                MoveFocusInDirection(listBox, focusedElement, FocusNavigationDirection.Up);
                break;

            case Key.Down:
                MoveFocusInDirection(listBox, focusedElement, FocusNavigationDirection.Down);
                break;
        }
    }

    private static void FocusItemAtOffset(ListBox listBox, DependencyObject focusedElement, int offset)
    {
        int nextItemIndex;
        // ContainerFromElement finds the ListBoxItem that holds the focused element. For example,
        // pressing Left while focus is on item 3 gives index 2.
        if (ItemsControl.ContainerFromElement(listBox, focusedElement) is ListBoxItem focusedListBoxItem)
        {
            nextItemIndex = listBox.ItemContainerGenerator.IndexFromContainer(focusedListBoxItem) + offset;
        }
        else
        {
            // When focus is outside every item, the offset is ignored and focus goes to the
            // selected item, or to item 0 when SelectedIndex is -1.
            nextItemIndex = listBox.SelectedIndex < 0 ? 0 : listBox.SelectedIndex;
        }

        // Indexes out of range, such as Left on item 0 giving -1, do nothing. An index whose
        // container has not been generated is skipped as well.
        if (nextItemIndex >= 0 && nextItemIndex < listBox.Items.Count
            && listBox.ItemContainerGenerator.ContainerFromIndex(nextItemIndex) is ListBoxItem nextListBoxItem)
        {
            nextListBoxItem.Focus();
        }
    }

    private static void MoveFocusInDirection(ListBox listBox, DependencyObject focusedElement, FocusNavigationDirection direction)
    {
        ((focusedElement as FrameworkElement) ?? listBox).MoveFocus(new TraversalRequest(direction));
    }
}

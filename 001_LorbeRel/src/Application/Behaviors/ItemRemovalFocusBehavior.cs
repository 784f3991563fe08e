/*
 * Tracks which data item in an ItemsControl holds keyboard focus and, when that item is removed
 * from Items, moves focus to the item now at the removed position. Setting KeepFocusOnRemove to
 * true attaches focus handlers and a per-control collection-changed handler, and setting it to
 * false detaches them. GotKeyboardFocus records the focused item in a private attached property.
 * LostKeyboardFocus clears it when focus leaves the control. OnItemsChanged reads it on removal to
 * pick the replacement, falling back to the previous element in tab order when the list becomes
 * empty.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LorbeRel.Application.Behaviors;

public static class ItemRemovalFocusBehavior
{
    /// <summary>
    /// True attaches the behavior and false detaches it; the callback ignores targets that are not
    /// ItemsControls.
    /// </summary>
    public static readonly DependencyProperty KeepFocusOnRemoveProperty = DependencyProperty.RegisterAttached("KeepFocusOnRemove",
        typeof(bool),
        typeof(ItemRemovalFocusBehavior),
        new PropertyMetadata(false, OnKeepFocusOnRemoveChanged));

    /// <summary>
    /// Holds the data item, not its container, whose container last held keyboard focus; it is null
    /// when focus sits on the control itself.
    /// </summary>
    private static readonly DependencyProperty FocusedItemProperty = DependencyProperty.RegisterAttached("FocusedItem",
        typeof(object),
        typeof(ItemRemovalFocusBehavior),
        new PropertyMetadata(null));

    /// <summary>
    /// Keeps the exact lambda passed to CollectionChanged, because a newly created lambda would not
    /// match when Detach unsubscribes.
    /// </summary>
    private static readonly DependencyProperty CollectionChangedHandlerProperty = DependencyProperty.RegisterAttached("CollectionChangedHandler",
        typeof(NotifyCollectionChangedEventHandler),
        typeof(ItemRemovalFocusBehavior),
        new PropertyMetadata(null));

    public static bool GetKeepFocusOnRemove(DependencyObject dependencyObject)
    {
        return (bool)dependencyObject.GetValue(KeepFocusOnRemoveProperty);
    }

    public static void SetKeepFocusOnRemove(DependencyObject dependencyObject, bool value)
    {
        dependencyObject.SetValue(KeepFocusOnRemoveProperty, value);
    }

    private static void OnKeepFocusOnRemoveChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs e)
    {
        if (dependencyObject is not ItemsControl itemsControl)
        {
            return;
        }

        // Detaching first means setting true twice never subscribes twice; removing handlers that
        // were never added has no effect.
        Detach(itemsControl);

        if ((bool)e.NewValue)
        {
            Attach(itemsControl);
        }
    }

    private static void Attach(ItemsControl itemsControl)
    {
        itemsControl.GotKeyboardFocus += OnGotKeyboardFocus;
        itemsControl.LostKeyboardFocus += OnLostKeyboardFocus;

        // The closure captures the control because the CollectionChanged sender is the Items
        // collection, not the ItemsControl.
        NotifyCollectionChangedEventHandler handler = (_, args) => OnItemsChanged(itemsControl, args);
        itemsControl.SetValue(CollectionChangedHandlerProperty, handler);
        ((INotifyCollectionChanged)itemsControl.Items).CollectionChanged += handler;
    }

    private static void Detach(ItemsControl itemsControl)
    {
        itemsControl.GotKeyboardFocus -= OnGotKeyboardFocus;
        itemsControl.LostKeyboardFocus -= OnLostKeyboardFocus;

        if (itemsControl.GetValue(CollectionChangedHandlerProperty) is NotifyCollectionChangedEventHandler handler)
        {
            ((INotifyCollectionChanged)itemsControl.Items).CollectionChanged -= handler;
            itemsControl.ClearValue(CollectionChangedHandlerProperty);
        }

        itemsControl.ClearValue(FocusedItemProperty);
    }

    private static void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        var itemsControl = (ItemsControl)sender;
        // GotKeyboardFocus bubbles, so NewFocus may be deep inside an item template;
        // ContainerFromElement walks up to this control's item container, and anything outside a
        // container yields a null item.
        var item = (e.NewFocus as DependencyObject) is { } focusedElement
            && ItemsControl.ContainerFromElement(itemsControl, focusedElement) is { } container
                ? itemsControl.ItemContainerGenerator.ItemFromContainer(container)
                : null;

        itemsControl.SetValue(FocusedItemProperty, item);
    }

    private static void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        var itemsControl = (ItemsControl)sender;
        var newFocus = e.NewFocus as DependencyObject;

        // Focus moving between descendants keeps the record, and the GotKeyboardFocus that follows
        // updates it.
        if (newFocus != null && itemsControl.IsAncestorOf(newFocus))
        {
            return;
        }

        itemsControl.ClearValue(FocusedItemProperty);
    }

    private static void OnItemsChanged(ItemsControl itemsControl, NotifyCollectionChangedEventArgs e)
    {
        // Only Remove actions are handled, so a Reset such as Clear leaves focus alone.
        if (e.Action != NotifyCollectionChangedAction.Remove || e.OldItems is null)
        {
            return;
        }

        if (itemsControl.GetValue(FocusedItemProperty) is not { } focusedItem || !e.OldItems.Contains(focusedItem))
        {
            return;
        }

        // Clearing first drops the removed item; the GotKeyboardFocus raised by the focus move
        // below records the new one.
        itemsControl.ClearValue(FocusedItemProperty);

        if (itemsControl.Items.Count == 0)
        {
            // No items remain to take focus, so focus steps back to the previous element in tab
            // order.
            itemsControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            return;
        }

        // Removing index 4 of 5 items leaves 4, so Min(4, 3) picks the new last item; removing
        // index 1 picks the item that slid into index 1.
        var indexToFocus = Math.Min(e.OldStartingIndex, itemsControl.Items.Count - 1);
        // If no container is generated for that item, or it has no tab stop, focus is left where
        // it is.
        if (itemsControl.ItemContainerGenerator.ContainerFromItem(itemsControl.Items[indexToFocus]) is
                { } containerToFocus
            && FindFirstTabStop(containerToFocus) is { } elementToFocus)
        {
            elementToFocus.Focus();
        }
    }

    private static UIElement? FindFirstTabStop(DependencyObject parent)
    {
        // This is a depth-first search in visual child order that returns the element itself when
        // it can take tab focus, or otherwise the first descendant that can.
        if (parent is UIElement element
            && element.Focusable
            && element.IsEnabled
            && element.IsVisible
            && KeyboardNavigation.GetIsTabStop(element))
        {
            return element;
        }

        var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
        for (var i = 0; i < childrenCount; i++)
        {
            if (FindFirstTabStop(VisualTreeHelper.GetChild(parent, i)) is { } child)
            {
                return child;
            }
        }

        return null;
    }
}

/*
 * Lets a tree row expand or collapse its group when clicked anywhere on it. Setting the attached
 * IsEnabled flag on a ListItem wires its Click and KeyDown events to static handlers that every
 * row shares. A click walks up to the nearest TreeViewItem ancestor and flips its IsExpanded,
 * while Enter and Space key presses are swallowed.
 */
using System.Windows;
using System.Windows.Input;
using BrareVan.UI.Aurora.Controls.Controls.Lists;
using Melranex.UI.Controls.Extensions;

namespace LorbeRel.Views.Settings.VpnConnection.SpecificLocation;

/// <summary>
/// Attached behavior that toggles the enclosing <see cref="TreeViewItem"/> expansion when the row (ListItem) inside
/// the TreeViewItem.Header template is clicked. Enter and Space key presses on the row are marked as handled.
/// </summary>
public static class ExpandOnClickBehavior
{
    /// <summary>
    /// Defaults to false, so a row gets no handlers until the flag is set, and each change of the
    /// flag runs OnIsEnabledChanged.
    /// </summary>
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(ExpandOnClickBehavior),
            new PropertyMetadata(false, OnIsEnabledChanged));

    public static bool GetIsEnabled(DependencyObject element) => (bool)element.GetValue(IsEnabledProperty);

    public static void SetIsEnabled(DependencyObject element, bool value) =>
        element.SetValue(IsEnabledProperty, value);

    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not ListItem listItem)
        {
            return;
        }

        // Detaching first means that switching to false removes both handlers and switching to
        // true never leaves a handler attached twice.
        listItem.Click -= OnRowClick;
        listItem.KeyDown -= OnRowKeyDown;
        if ((bool)e.NewValue)
        {
            listItem.Click += OnRowClick;
            listItem.KeyDown += OnRowKeyDown;
        }
    }

    private static void OnRowClick(object sender, RoutedEventArgs e)
    {
        if (sender is not DependencyObject ddo)
        {
            return;
        }

        var treeViewItem = ddo.FindParent<TreeViewItem>();
        // With no ancestor the result is null, and a leaf item has no children, so neither case
        // toggles.
        if (treeViewItem is not null && treeViewItem.HasItems)
        {
            // SetCurrentValue flips the value while keeping any binding set on IsExpanded.
            treeViewItem.SetCurrentValue(TreeViewItem.IsExpandedProperty, !treeViewItem.IsExpanded);
        }
    }

    private static void OnRowKeyDown(object sender, KeyEventArgs e)
    {
        // Marking Enter and Space handled stops this bubbling KeyDown from running ancestor
        // handlers that ignore handled events, while other keys pass through.
        if (e.Key is Key.Enter or Key.Space)
        {
            e.Handled = true;
        }
    }
}

/*
 * Turns a TreeView into a tri-state checkbox tree whose checked data items are collected into
 * CheckedItems. Work starts only while the behavior is both attached and IsEnabled is true, and
 * either event can come first. Start builds a root proxy from the behavior's IsChecked property
 * and the tree's ItemsSource. It then builds a synchronizer over that root, using a registry made
 * from PropertyDescriptors. Stop detaches the synchronizer and the proxy, then empties
 * CheckedItems.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using Melranex.UI.Controls.Collections;
using LorbeRel.Views.FileSharing.Behaviors.TreeViewHelpers;

namespace LorbeRel.Views.FileSharing.Behaviors;

internal class TreeViewCheckBoxBehavior : Behavior<TreeView>
{
    /// <summary>
    /// Nullable so the root can show an indeterminate state; the default is false.
    /// </summary>
    public static readonly DependencyProperty IsCheckedProperty =
        DependencyProperty.RegisterAttached("IsChecked", typeof(bool?), typeof(TreeViewCheckBoxBehavior),
            new FrameworkPropertyMetadata(false));

    /// <summary>
    /// Defaults to false, so attaching alone does nothing until this is set to true. WPF calls the
    /// change callback only when the value really changes.
    /// </summary>
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(TreeViewCheckBoxBehavior),
            new FrameworkPropertyMetadata(false, OnIsEnabledChanged));

    /// <summary>
    /// The default instance is created once in the metadata, so every behavior that does not set
    /// its own shares it.
    /// </summary>
    public static readonly DependencyProperty PropertyDescriptorsProperty =
        DependencyProperty.RegisterAttached(
            "PropertyDescriptors",
            typeof(HierarchyPropertyDescriptors),
            typeof(TreeViewCheckBoxBehavior),
            new FrameworkPropertyMetadata(new HierarchyPropertyDescriptors()));

    /// <summary>
    /// Both fields are non-null only between a successful Start and the next Stop.
    /// </summary>
    private TreeNodeAutoSynchronizer<object>? _synchronizer;
    private NodePropertyProxy? _rootNode;

    public bool? IsChecked
    {
        get => (bool?)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }

    public bool IsEnabled
    {
        get => (bool)GetValue(IsEnabledProperty);
        set => SetValue(IsEnabledProperty, value);
    }

    public HierarchyPropertyDescriptors PropertyDescriptors => (HierarchyPropertyDescriptors)GetValue(PropertyDescriptorsProperty);

    /// <summary>
    /// Replaced as a whole on each synchronizer notification rather than edited item by item.
    /// </summary>
    public ObservableRangeCollection<object> CheckedItems { get; } = new();

    protected override void OnAttached()
    {
        base.OnAttached();
        // Start returns early if IsEnabled is still false, so enabling later starts the behavior
        // instead.
        Start();
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        Stop();
    }

    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var target = (TreeViewCheckBoxBehavior)d;

        if (e.NewValue is bool b && b)
        {
            target.Start();
        }
        else
        {
            target.Stop();
        }
    }

    private void Start()
    {
        // Covers enabling before the behavior is attached; OnAttached calls Start again once
        // AssociatedObject exists.
        if (!IsEnabled || AssociatedObject == null)
        {
            return;
        }

        // Tells the registry to read the root proxy's children and check state through these
        // property names.
        var rootDescriptor = new TreeNodeDescriptor
        {
            ChildPropertyName = nameof(NodePropertyProxy.Children),
            IsCheckedPropertyName = nameof(NodePropertyProxy.IsChecked),
            TargetType = typeof(NodePropertyProxy)
        };

        var registry = new TreeNodeDescriptorRegistry(PropertyDescriptors, rootDescriptor);

        _rootNode = new NodePropertyProxy(this, IsCheckedProperty, AssociatedObject, ItemsControl.ItemsSourceProperty);
        _rootNode.Subscribe();

        _synchronizer = new TreeNodeAutoSynchronizer<object>(_rootNode, new TreeNodeRegistry<object>(registry));
        // The handler is attached before Start so that notifications raised while starting reach
        // CheckedItems.
        _synchronizer.CheckedItemsChanged += OnCheckedItemsChanged;
        _synchronizer.Start();

        // With no ItemsSource yet there is nothing to sync now.
        if (_rootNode.Children is null)
        {
            return;
        }

        _synchronizer.Sync(_rootNode);
    }

    private void Stop()
    {
        // The handler is removed first so that a late notification cannot refill CheckedItems
        // after the Clear below. Every step here tolerates a behavior that was never started.
        if (_synchronizer is not null)
        {
            _synchronizer.CheckedItemsChanged -= OnCheckedItemsChanged;
        }

        _synchronizer?.Stop();
        _synchronizer = null;

        _rootNode?.Unsubscribe();
        _rootNode = null;

        CheckedItems.Clear();
    }

    private void OnCheckedItemsChanged(object[] checkedItems)
    {
        // The root proxy can be reported as checked, but it is not a data item, so it is left out.
        var toAdd = checkedItems.Where(x => x != _rootNode);
        CheckedItems.ReplaceRange(toAdd);
    }
}

/*
 * Walks an item tree through a TreeNodeRegistry and subscribes to each item's property changes. It
 * reacts to two properties named by the item's descriptor. A change of the children property
 * re-registers that subtree and recomputes parents from children. A change of the checked property
 * pushes the value down to the children and recomputes every ancestor. Changes are tracked only
 * after Start, and Stop unsubscribes and forgets all nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LorbeRel.Views.FileSharing.Behaviors.TreeViewHelpers;

/// <summary>
/// Keeps a tree's check marks consistent: checking or unchecking a node sets all its children the same, and a
/// parent is checked when all its children are, unchecked when none are, and undetermined (null) otherwise.
/// After each change it reports the checked items.
/// </summary>
internal class TreeNodeAutoSynchronizer<T> where T : class
{
    private readonly T _root;
    private readonly TreeNodeRegistry<T> _registry;
    /// <summary>
    /// Set while this class writes check marks, so the PropertyChanged events those writes raise
    /// are ignored instead of starting another round of updates.
    /// </summary>
    private bool _isSyncing;

    public TreeNodeAutoSynchronizer(T root, TreeNodeRegistry<T> registry)
    {
        _root = root;
        _registry = registry;
    }

    public event Action<T[]> CheckedItemsChanged;

    public void Start() => Subscribe(_root);

    public void Stop()
    {
        foreach (var node in _registry.Nodes)
        {
            if (node.Item is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged -= OnItemPropertyChanged;
            }
        }

        // After Stop the registry is empty and no item is watched; Start must run again to track
        // the tree.
        _registry.Clear();
    }

    /// <summary>
    /// Registers the item's subtree and sets every parent from its children.
    /// </summary>
    public void Sync(T item)
    {
        Subscribe(item);
        _isSyncing = true;
        try
        {
            // Recomputes the subtree bottom-up, leaves first, so each parent is set from its
            // children's final states.
            UpdateFromChildren(_registry.GetOrAdd(item));
        }
        finally
        {
            _isSyncing = false;
        }

        RaiseCheckedItemsChanged();
    }

    private void Subscribe(T item)
    {
        // Checked before GetOrAdd so that each item is subscribed only once, even when it is
        // reached again through another parent or a later Sync.
        var isNew = !_registry.TryGet(item, out _);
        var node = _registry.GetOrAdd(item);
        if (isNew && item is INotifyPropertyChanged notifying)
        {
            notifying.PropertyChanged += OnItemPropertyChanged;
        }

        // Children are copied into a new list on every visit, so the node holds the collection as
        // it is now rather than as it was when first seen.
        node.Children = node.TryGetChildren(out var children) ? children?.ToList() : null;
        foreach (var child in node.Children ?? Enumerable.Empty<T>())
        {
            Subscribe(child);
            // Links each child back to its parent so a change can walk upward in UpdateParents; an
            // item reached under several parents updates each of them.
            _registry.GetOrAdd(child).Parents.Add(item);
        }
    }

    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (_isSyncing || sender is not T item || !_registry.TryGet(item, out var node))
        {
            return;
        }

        if (e.PropertyName == node.Descriptor.ChildPropertyName)
        {
            Sync(item);
            return;
        }

        if (e.PropertyName != node.Descriptor.IsCheckedPropertyName)
        {
            return;
        }

        _isSyncing = true;
        try
        {
            // An undetermined (null) value set on a node itself is not pushed to its children;
            // only true or false goes down.
            if (node.IsChecked.HasValue)
            {
                SetDown(node, node.IsChecked);
            }

            UpdateParents(item);
        }
        finally
        {
            _isSyncing = false;
        }

        RaiseCheckedItemsChanged();
    }

    private void SetDown(TreeNode<T> node, bool? isChecked)
    {
        foreach (var child in node.Children ?? Enumerable.Empty<T>())
        {
            var childNode = _registry.GetOrAdd(child);
            childNode.TrySetChecked(isChecked);
            SetDown(childNode, isChecked);
        }
    }

    private void UpdateParents(T item)
    {
        // Iterates over a copy of the parents. Each parent is recomputed from its children, then
        // its own parents, up to the root.
        foreach (var parent in _registry.GetOrAdd(item).Parents.ToList())
        {
            SetFromChildren(_registry.GetOrAdd(parent));
            UpdateParents(parent);
        }
    }

    private void UpdateFromChildren(TreeNode<T> node)
    {
        foreach (var child in node.Children ?? Enumerable.Empty<T>())
        {
            UpdateFromChildren(_registry.GetOrAdd(child));
        }

        SetFromChildren(node);
    }

    private void SetFromChildren(TreeNode<T> node)
    {
        // Example: children true, true, false give two distinct states, so the parent becomes
        // null; children true, true give one state, so the parent becomes true. A node with no
        // children keeps its value.
        var states = (node.Children ?? Enumerable.Empty<T>()).Select(child => _registry.GetOrAdd(child).IsChecked).Distinct().ToList();
        if (states.Count > 0)
        {
            node.TrySetChecked(states.Count == 1 ? states[0] : null);
        }
    }

    private void RaiseCheckedItemsChanged()
    {
        // The report lists every registered node that is checked, parents as well as leaves.
        CheckedItemsChanged?.Invoke(_registry.Nodes.Where(n => n.IsChecked == true).Select(n => n.Item).ToArray());
    }
}

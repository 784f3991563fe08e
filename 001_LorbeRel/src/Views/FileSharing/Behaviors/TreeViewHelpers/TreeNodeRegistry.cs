/*
 * Maps each item to its one TreeNode, keyed by reference, so items that compare equal still get
 * separate nodes. GetOrAdd creates a missing node with the descriptor found for the item, while
 * TryGet only looks one up.
 */
using System.Collections.Generic;

namespace LorbeRel.Views.FileSharing.Behaviors.TreeViewHelpers;

/// <summary>
/// One tree node per item, created on first use with the item's descriptor.
/// </summary>
internal class TreeNodeRegistry<T> where T : class
{
    private readonly TreeNodeDescriptorRegistry _descriptors;
    private readonly Dictionary<T, TreeNode<T>> _nodes = new(ReferenceEqualityComparer.Instance);

    public TreeNodeRegistry(TreeNodeDescriptorRegistry descriptors)
    {
        _descriptors = descriptors;
    }

    /// <summary>
    /// A live view of the dictionary, so adding nodes while a caller enumerates it invalidates that
    /// enumeration.
    /// </summary>
    public IEnumerable<TreeNode<T>> Nodes => _nodes.Values;

    public TreeNode<T> GetOrAdd(T item)
    {
        if (!_nodes.TryGetValue(item, out var node))
        {
            node = new TreeNode<T>(item, _descriptors.Get(item));
            _nodes[item] = node;
        }

        return node;
    }

    public bool TryGet(T item, out TreeNode<T> node) => _nodes.TryGetValue(item, out node);

    public void Clear() => _nodes.Clear();
}

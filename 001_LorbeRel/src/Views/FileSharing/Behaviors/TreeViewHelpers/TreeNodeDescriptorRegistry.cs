using System.Linq;

namespace LorbeRel.Views.FileSharing.Behaviors.TreeViewHelpers;

/// <summary>
/// Finds the descriptor for an item: the root's for the root, else the first whose type the item is.
/// </summary>
internal class TreeNodeDescriptorRegistry
{
    private readonly HierarchyPropertyDescriptors _descriptors;
    private readonly TreeNodeDescriptor _rootDescriptor;

    public TreeNodeDescriptorRegistry(HierarchyPropertyDescriptors descriptors, TreeNodeDescriptor rootDescriptor)
    {
        _descriptors = descriptors;
        _rootDescriptor = rootDescriptor;
    }

    public TreeNodeDescriptor Get(object item)
    {
        if (_rootDescriptor.TargetType?.IsInstanceOfType(item) == true)
        {
            return _rootDescriptor;
        }

        return _descriptors.FirstOrDefault(d => d.TargetType?.IsInstanceOfType(item) == true) ?? TreeNodeDescriptor.Empty;
    }
}

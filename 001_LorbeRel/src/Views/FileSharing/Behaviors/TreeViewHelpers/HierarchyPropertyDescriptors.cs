using System.Collections.Generic;

namespace LorbeRel.Views.FileSharing.Behaviors.TreeViewHelpers;

/// <summary>
/// How to read each item type of a tree: one descriptor per type.
/// </summary>
internal class HierarchyPropertyDescriptors : List<TreeNodeDescriptor>
{
}

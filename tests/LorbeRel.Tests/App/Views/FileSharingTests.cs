using LorbeRel.Views.FileSharing.Behaviors.TreeViewHelpers;
using LorbeRel.Views.FileSharing.ViewModels;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class FileSharingTests
{
    [Fact]
    public void CheckingAFolderChecksItsFilesAndOneUncheckedFileLeavesItUndetermined()
    {
        var first = new TreeNodeViewModel();
        var second = new TreeNodeViewModel();
        var folder = new TreeNodeViewModel { Children = new[] { first, second } };
        var descriptors = new HierarchyPropertyDescriptors { new TreeNodeDescriptor { TargetType = typeof(TreeNodeViewModel) } };
        var synchronizer = new TreeNodeAutoSynchronizer<object>(folder,
            new TreeNodeRegistry<object>(new TreeNodeDescriptorRegistry(descriptors, TreeNodeDescriptor.Empty)));
        object[] checkedItems = null;
        synchronizer.CheckedItemsChanged += items => checkedItems = items;
        synchronizer.Start();

        folder.IsChecked = true;
        Assert.True(first.IsChecked);
        Assert.Equal(3, checkedItems.Length);

        second.IsChecked = false;
        Assert.Null(folder.IsChecked);
        Assert.Equal(new object[] { first }, checkedItems);
    }
}

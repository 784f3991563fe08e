using System.Collections.Generic;
using Caliburn.Micro;

namespace LorbeRel.Views.FileSharing.ViewModels;

/// <summary>
/// A checkable node of a file tree (a folder with its children, or a file); the tree check behaviour reads
/// these properties by default.
/// </summary>
public class TreeNodeViewModel : PropertyChangedBase
{
    private bool? _isChecked = false;

    public bool? IsChecked
    {
        get => _isChecked;
        set => Set(ref _isChecked, value);
    }

    public bool IsEnabled { get; set; } = true;

    public IEnumerable<TreeNodeViewModel> Children { get; set; } = [];
}

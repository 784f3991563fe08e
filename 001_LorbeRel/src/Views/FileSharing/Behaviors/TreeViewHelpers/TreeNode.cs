using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorbeRel.Views.FileSharing.ViewModels;

namespace LorbeRel.Views.FileSharing.Behaviors.TreeViewHelpers;

/// <summary>
/// Wraps one item and reads its checked, enabled and children values through Descriptor, so any
/// type that exposes those properties can form the tree.
/// </summary>
internal class TreeNode<T> where T : class
{
    /// <summary>
    /// Creates a new instance of <see cref="TreeNode{T}"/>.
    /// </summary>
    /// <param name="item">Item to be represented in a tree.</param>
    /// <param name="descriptor">A <see cref="TreeNodeDescriptor"/> instance.</param>
    public TreeNode(T item, TreeNodeDescriptor descriptor)
    {
        Item = item;
        Descriptor = descriptor;
    }

    /// <summary>
    /// Represents a tree node parents. Used to recursively update parent Node state.
    /// </summary>
    public HashSet<T> Parents { get; } = new();

    /// <summary>
    /// Represents a tree node.
    /// </summary>
    public T Item { get; }

    /// <summary>
    /// Maps bound properties.
    /// </summary>
    public TreeNodeDescriptor Descriptor { get; }

    /// <summary>
    /// Represents node children
    /// </summary>
    public IEnumerable<T>? Children { get; set; }

    /// <summary>
    /// Represents node state including indeterminate states.
    /// </summary>
    public bool? IsChecked => TryGetChecked(out bool? isChecked) ? isChecked : false;

    /// <summary>
    /// Tries to set bound property to the provided value.
    /// </summary>
    /// <param name="isChecked">Indicates a new state of the node. Supports indeterminate state.</param>
    /// <returns>Indicates whether the update was successful.</returns>
    public bool TrySetChecked(bool? isChecked)
    {
        // An enabled value that cannot be read counts as enabled. Only a readable false blocks the
        // update.
        if (TryGetEnabled(out bool isEnabled) && !isEnabled)
        {
            return false;
        }
        // Indeterminate (null) is accepted only on a node with at least one child. For example,
        // null on a leaf returns false without writing.
        return (isChecked.HasValue || (TryGetChildren(out var children) && children.Any())) && Descriptor.TrySetChecked(Item, isChecked);
    }

    /// <summary>
    /// Tries to get the current value of the bound property.
    /// </summary>
    /// <param name="isChecked">Represnets <see cref="TreeNodeViewModel.IsChecked"/> property.</param>
    /// <returns>Indicates wether the operation was successful.</returns>
    public bool TryGetChecked(out bool? isChecked) => Descriptor.TryGetChecked(Item, out isChecked);


    /// <summary>
    /// Tries to get the current value of the bound property.
    /// </summary>
    /// <param name="isEnabled">Represnets <see cref="TreeNodeViewModel.IsEnabled"/> property.</param>
    /// <returns>Indicates wether the operation was successful.</returns>
    public bool TryGetEnabled(out bool isEnabled) => Descriptor.TryGetEnabled(Item, out isEnabled);

    /// <summary>
    /// Tries to get the current value of the bound property.
    /// </summary>
    /// <param name="children">Represnets <see cref="TreeNodeViewModel.Children"/> property.</param>
    /// <returns>Indicates wether the operation was successful.</returns>
    public bool TryGetChildren(out IEnumerable<T>? children)
    {
        var result = Descriptor.TryGetChildren(Item, out var items);
        // The runtime collection must implement IEnumerable<T>; otherwise this cast throws.
        children = (IEnumerable<T>?)items;
        return result;
    }
}

internal class TreeNodeDescriptor
{
    /// <summary>
    /// The helpers are built lazily because TargetType and the property names are init-only and are
    /// set after the constructor runs.
    /// </summary>
    private readonly Lazy<PropertyHelper<bool?>> _checkedHelper;
    private readonly Lazy<PropertyHelper<bool>> _enabledHelper;
    private readonly Lazy<PropertyHelper<IEnumerable<object>?>> _childrenHelper;

    /// <summary>
    /// With no TargetType every helper is the default one, so each Try method returns false.
    /// </summary>
    public static TreeNodeDescriptor Empty { get; } = new();

    /// <summary>
    /// Gets or sets a target type that defines all bound properties.
    /// </summary>
    public Type? TargetType { get; init; }

    /// <summary>
    /// Defines Children property of <see cref="TargetType"/>.
    /// </summary>
    public string? ChildPropertyName { get; init; } = nameof(TreeNodeViewModel.Children);

    /// <summary>
    /// Defines IsChecked property of <see cref="TargetType"/>.
    /// </summary>
    public string? IsCheckedPropertyName { get; init; } = nameof(TreeNodeViewModel.IsChecked);

    /// <summary>
    /// Defines IsEnabled property of <see cref="TargetType"/>.
    /// </summary>
    public string? IsEnabledPropertyName { get; init; } = nameof(TreeNodeViewModel.IsEnabled);

    /// <summary>
    /// Creates a new instance of <see cref="TreeNodeDescriptor"/>.
    /// </summary>
    public TreeNodeDescriptor()
    {
        _checkedHelper = new(() => CreatePropertyHelper<bool?>(IsCheckedPropertyName));
        _enabledHelper = new(() => CreatePropertyHelper<bool>(IsEnabledPropertyName));
        _childrenHelper = new(() => CreatePropertyHelper<IEnumerable<object>?>(ChildPropertyName));
    }

    /// <summary>
    /// Tries to set bound property to the provided value.
    /// </summary>
    /// <param name="item">Item to be represented in a tree.</param>
    /// <param name="isChecked">Indicates a new state of the node. Supports indeterminate state.</param>
    /// <returns>Indicates whether the update was successful.</returns>
    internal bool TrySetChecked(object item, bool? isChecked) => TrySetValue(item, _checkedHelper.Value, isChecked);

    /// <summary>
    /// Tries to get the current value of the bound property.
    /// </summary>
    /// <param name="item">Item to be represented in a tree.</param>
    /// <param name="value">Represnets <see cref="TreeNodeViewModel.IsChecked"/> property.</param>
    /// <returns>Indicates wether the operation was successful.</returns>
    internal bool TryGetChecked(object item, out bool? value) => TryGetValue(item, _checkedHelper.Value, default, out value);

    /// <summary>
    /// Tries to get the current value of the bound property.
    /// </summary>
    /// <param name="item">Item to be represented in a tree.</param>
    /// <param name="value">Represnets <see cref="TreeNodeViewModel.IsEnabled"/> property.</param>
    /// <returns>Indicates wether the operation was successful.</returns>
    internal bool TryGetEnabled(object item, out bool value) => TryGetValue(item, _enabledHelper.Value, true, out value);

    /// <summary>
    /// Tries to get the current value of the bound property.
    /// </summary>
    /// <param name="item">Item to be represented in a tree.</param>
    /// <param name="children">Represnets <see cref="TreeNodeViewModel.Children"/> property.</param>
    /// <returns>Indicates wether the operation was successful.</returns>
    internal bool TryGetChildren(object item, out IEnumerable<object>? children) => TryGetValue(item, _childrenHelper.Value, [], out children);

    /// <summary>
    /// Returns false when the property was not found or the getter throws. A null result is
    /// replaced by defaultValue, for example true for IsEnabled and an empty collection for
    /// Children.
    /// </summary>
    private bool TryGetValue<TValue>(object item, PropertyHelper<TValue> helper, TValue defaultValue, out TValue value)
    {
        try
        {
            // Default marks a property that could not be resolved.
            var hasValue = helper != PropertyHelper<TValue>.Default;
            value = hasValue ? helper.Getter(item) ?? defaultValue : defaultValue;
            return hasValue;
        }
        catch
        {
            value = defaultValue;
            return false;
        }
    }

    /// <summary>
    /// Returns false without writing when the property was not found, and also when the setter
    /// throws.
    /// </summary>
    private bool TrySetValue<TValue>(object item, PropertyHelper<TValue> helper, TValue value)
    {
        try
        {
            var hasValue = helper != PropertyHelper<TValue>.Default;
            if (hasValue)
            {
                helper.Setter(item, value);
            }
            return hasValue;
        }
        catch
        {
            return false;
        }
    }

    private PropertyHelper<T> CreatePropertyHelper<T>(string? propertyName)
    {
        if (TargetType is null || string.IsNullOrEmpty(propertyName))
        {
            return PropertyHelper<T>.Default;
        }
        // Only public instance properties are found. If the property type does not match T, the
        // Getter cast or SetValue throws, and the Try methods report failure.
        var property = TargetType!.GetProperty(propertyName!, BindingFlags.Instance | BindingFlags.Public);
        if (property is null)
        {
            return PropertyHelper<T>.Default;
        }
        return new PropertyHelper<T>
        {
            Getter = (obj) => (T?)property.GetValue(obj),
            Setter = (obj, value) => property.SetValue(obj, value)
        };
    }

    /// <summary>
    /// Default keeps no-op delegates. A helper made for a found property has its own delegates, so
    /// record equality tells the two apart.
    /// </summary>
    private record PropertyHelper<TType>
    {
        public static PropertyHelper<TType> Default { get; } = new();

        public PropertyHelper() { }
        public Func<object, TType?> Getter { get; init; } = _ => default;
        public Action<object, TType?> Setter { get; init; } = (_, _) => { return; };
    }
};

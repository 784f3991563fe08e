/*
 * Mirrors two WPF dependency properties, a nullable check state and a child collection that may
 * sit on different objects, as plain properties that raise PropertyChanged. The constructor
 * resolves a property descriptor for each target's runtime type. Subscribe attaches value-changed
 * handlers that reassign the properties, so outside changes also surface as PropertyChanged.
 * Unsubscribe detaches those same handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;

namespace LorbeRel.Views.FileSharing.Behaviors.TreeViewHelpers;

/// <summary>
/// A basic type that is used to store respective values of some properties.
/// </summary>
internal class NodePropertyProxy : INotifyPropertyChanged
{
    private readonly DependencyObject? _isCheckedTarget;
    private readonly DependencyPropertyDescriptor? _isCheckedPropertyDescriptor;
    private readonly DependencyObject? _childrenTarget;
    private readonly DependencyPropertyDescriptor? _childrenPropertyDescriptor;
    /// <summary>
    /// Last value pushed through the setter, kept apart from the live dependency-property value.
    /// </summary>
    private bool? _isChecked;
    private IEnumerable? _children;

    public NodePropertyProxy(
        DependencyObject? isCheckedTarget,
        DependencyProperty isCheckedProperty,
        DependencyObject? childrenTarget,
        DependencyProperty childrenProperty)
    {
        _isCheckedTarget = isCheckedTarget;
        _childrenTarget = childrenTarget;

        // Both targets must be non-null, since GetType is called on them here.
        var isCheckedTargetType = isCheckedTarget!.GetType();
        _isCheckedPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(isCheckedProperty, isCheckedTargetType);

        var childrenTargetType = childrenTarget!.GetType();
        _childrenPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(childrenProperty, childrenTargetType);
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public bool? IsChecked
    {
        // Reads the live value from the target, not the _isChecked cache.
        get => (bool?)_isCheckedPropertyDescriptor!.GetValue(_isCheckedTarget);
        set
        {
            // Returns early only when both the cache and the live value already equal the new
            // value. For example, with cache true, live false and value true, the write still
            // happens.
            if (Equals(_isChecked, value) && Equals(IsChecked, value))
            {
                return;
            }
            _isChecked = value;
            _isCheckedPropertyDescriptor!.SetValue(_isCheckedTarget, value);
            OnPropertyChanged();
        }
    }

    public IEnumerable<object>? Children
    {
        // Throws InvalidCastException if the stored value is not an IEnumerable<object>.
        get => (IEnumerable<object>?)_childrenPropertyDescriptor!.GetValue(_childrenTarget);
        set
        {
            if (Equals(value, _children) && Equals(Children, value))
            {
                return;
            }
            _children = value;
            _childrenPropertyDescriptor!.SetValue(_childrenTarget, value);
            OnPropertyChanged();
        }
    }

    public void Subscribe()
    {
        _isCheckedPropertyDescriptor!.AddValueChanged(_isCheckedTarget, OnIsCheckedChanged);
        _childrenPropertyDescriptor!.AddValueChanged(_childrenTarget, OnChildrenChanged);
    }

    public void Unsubscribe()
    {
        _isCheckedPropertyDescriptor!.RemoveValueChanged(_isCheckedTarget, OnIsCheckedChanged);
        _childrenPropertyDescriptor!.RemoveValueChanged(_childrenTarget, OnChildrenChanged);
    }

    /// <summary>
    /// On an outside change the live value already matches, so the setter proceeds only while the
    /// cache differs, then updates it and raises PropertyChanged.
    /// </summary>
    private void OnIsCheckedChanged(object? sender, EventArgs? e) => IsChecked = (bool?)_isCheckedPropertyDescriptor!.GetValue(_isCheckedTarget);

    private void OnChildrenChanged(object? sender, EventArgs e) => Children = (IEnumerable<object>?)_childrenPropertyDescriptor!.GetValue(_childrenTarget);

    /// <summary>
    /// CallerMemberName fills in "IsChecked" or "Children" from the calling setter.
    /// </summary>
    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}

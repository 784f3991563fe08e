using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melranex.UI.Controls.Extensions;

namespace LorbeRel.Views.Connection.Dashboard.Controls;

/// <summary>
/// The <see cref="FocusKeeper"/> enables pre-selecting a child of the instance during focus behavior.
/// </summary>
public class FocusKeeper : ContentControl
{
    /// <summary>
    /// The CaptureFocus dependency property can be used to mark an element as a child that should receive
    /// focus during focus behavior. If there are more than one childs in the focus keeper with CaptureFocus
    /// set to true, the first one will be picked for this responsibility. Otherwise focus order behavior remains
    /// unchanged. If you want to use focus capturing behavior, please make sure that your focus keeper has a child
    /// with CaptureFocus dependency property assigned.
    /// </summary>
    public static readonly DependencyProperty CaptureFocusProperty =
        DependencyProperty.RegisterAttached(
            nameof(CaptureFocusProperty).Replace("Property", string.Empty),
            typeof(bool),
            typeof(FocusKeeper),
            new PropertyMetadata(false, CaptureFocusChangedCallback));

    /// <summary>
    /// Ordered by load time, so the last entry is the most recently loaded keeper. Entries are
    /// added on Loaded and removed on Unloaded.
    /// </summary>
    private static readonly List<FocusKeeper>
        _allLoadedFocusKeepersByLoadedRecency = new List<FocusKeeper>();

    /// <summary>
    /// The CaptureFocus dependency property defines whether this element should be chosen
    /// to gain focus the first time FocusKeeper is in focus.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="value"></param>
    public static void SetCaptureFocus(DependencyObject element, bool value)
    {
        element.SetValue(CaptureFocusProperty, value);
    }

    /// <summary>
    /// The CaptureFocus dependency property defines whether this element should be chosen
    /// to gain focus the first time FocusKeeper is in focus.
    /// </summary>
    /// <param name="element"></param>
    public static bool GetCaptureFocus(DependencyObject element)
    {
        return (bool)element.GetValue(CaptureFocusProperty);
    }

    /// <summary>
    /// OnApplyTemplate this instance.
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // Weak handlers let the keeper be collected while still subscribed. OnApplyTemplate can
        // run more than once, and each run adds another pair of handlers.
        WeakEventManager<FrameworkElement, EventArgs>.AddHandler(this, nameof(Loaded), OnLoaded);
        WeakEventManager<FrameworkElement, EventArgs>.AddHandler(this, nameof(Unloaded), OnUnloaded);
    }

    private void FocusFirstChildFocusCapturer()
    {
        // Only Button children are searched, so CaptureFocus on any other control type has no
        // effect here.
        var control = FindChildFocusCapturer<Button>(this);
        control?.Focus();
        // If no capturer is found, control is null and the call is still made.
        Keyboard.Focus(control);
    }

    private void OnLoaded(object s, EventArgs e)
    {
        _allLoadedFocusKeepersByLoadedRecency.Add(this);
    }

    private void OnUnloaded(object s, EventArgs e)
    {
        _allLoadedFocusKeepersByLoadedRecency.Remove(this);
    }

    private static void CaptureFocusChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        if (sender is FrameworkElement frameworkElement)
        {
            // Removing before adding keeps one handler per element when the property is set again.
            WeakEventManager<FrameworkElement, EventArgs>.RemoveHandler(frameworkElement, nameof(Unloaded), ChildFocusCapturerUnloadedEventHandler!);
            WeakEventManager<FrameworkElement, EventArgs>.AddHandler(frameworkElement, nameof(Unloaded), ChildFocusCapturerUnloadedEventHandler!);
        }
    }

    private static void ChildFocusCapturerUnloadedEventHandler(object sender, EventArgs e)
    {
        // When any capturing element unloads, focus goes to the most recently loaded keeper, not
        // necessarily the one that held that element.
        _allLoadedFocusKeepersByLoadedRecency.LastOrDefault()?.FocusFirstChildFocusCapturer();
    }

    private static Control? FindChildFocusCapturer<T>(FocusKeeper parent) where T : Control
    {
        // Returns the first match in the order FindChildren yields children.
        return parent.FindChildren<T>()?.FirstOrDefault(x => x != null && GetCaptureFocus(x));
    }
}

/*
 * Restores keyboard focus when a control flagged with the CaptureFocus attached property is
 * unloaded. Setting the property registers an Unloaded handler on that element. When the element
 * unloads, the most recently loaded FocusKeeper in a shared static list focuses its first flagged
 * Button, or failing that its first flagged ConnectionPauseButton. Keepers join the list on Loaded
 * and leave it on Unloaded, through handlers added in OnApplyTemplate, so a keeper whose template
 * is never applied is never tracked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melranex.UI.Controls.Extensions;
using LorbeRel.Views.SidePanel.Controls;

namespace LorbeRel.Views.Connection.States.Controls
{
    /// <summary>
    /// This component serves as a temporary solution to address focus issues following navigation.
    /// </summary>
    public class FocusKeeper : ContentControl
    {
        public static readonly DependencyProperty CaptureFocusProperty = DependencyProperty.RegisterAttached(
            "CaptureFocus", typeof(bool), typeof(FocusKeeper),
            new PropertyMetadata(false, CaptureFocusChangedCallback));
        /// <summary>
        /// Shared by every instance and kept in load order, so the last entry is the newest loaded
        /// keeper.
        /// </summary>
        private static readonly List<FocusKeeper> _allLoadedFocusKeepersByLoadedRecency = new();

        public static void SetCaptureFocus(DependencyObject element, bool value)
        {
            element.SetValue(CaptureFocusProperty, value);
        }

        public static bool GetCaptureFocus(DependencyObject element)
        {
            return (bool)element.GetValue(CaptureFocusProperty);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            WeakEventManager<FrameworkElement, EventArgs>.AddHandler(this, nameof(Loaded), OnLoaded);
            WeakEventManager<FrameworkElement, EventArgs>.AddHandler(this, nameof(Unloaded), OnUnloaded);
        }

        private void FocusFirstChildFocusCapturer()
        {
            // ConnectionPauseButton is searched only when no flagged Button is found.
            var control = FindChildFocusCapturer<Button>(this) ?? FindChildFocusCapturer<ConnectionPauseButton>(this);
            control?.Focus();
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
                // Removing before adding leaves a single handler per element when the value
                // changes more than once. This callback runs on any change, including back to
                // false, and the handler stays attached in that case.
                WeakEventManager<FrameworkElement, EventArgs>.RemoveHandler(frameworkElement, nameof(Unloaded), ChildFocusCapturerUnloadedEventHandler);
                WeakEventManager<FrameworkElement, EventArgs>.AddHandler(frameworkElement, nameof(Unloaded), ChildFocusCapturerUnloadedEventHandler);
            }
        }

        private static void ChildFocusCapturerUnloadedEventHandler(object sender, EventArgs e)
        {
            // LastOrDefault yields null on an empty list, so nothing is focused when no keeper is
            // loaded.
            _allLoadedFocusKeepersByLoadedRecency.LastOrDefault()?.FocusFirstChildFocusCapturer();
        }

        private static Control FindChildFocusCapturer<T>(FocusKeeper parent)
            where T : Control
        {
            // Only descendants whose CaptureFocus value is true qualify, and the first such match
            // in FindChildren order wins.
            return parent
                .FindChildren<T>()?
                .FirstOrDefault(x => x != null && GetCaptureFocus(x));
        }
    }
}

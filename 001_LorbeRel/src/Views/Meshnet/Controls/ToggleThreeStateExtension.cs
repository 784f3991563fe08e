/*
 * Lets a ToggleSwitch run a view-model action given as a Caliburn.Micro message string, showing
 * the indeterminate state while the action runs. Setting Attach hooks a Click handler only when
 * the string holds a single Click trigger with a single action. On a click, the handler calls that
 * action's public parameterless method on the DataContext by reflection and awaits it if it
 * returns a Task. Afterwards it restores the IsChecked binding.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Caliburn.Micro;
using Microsoft.Xaml.Behaviors;
using Nord.UI.Controls.Controls.Checkbox;
using EventTrigger = Microsoft.Xaml.Behaviors.EventTrigger;

namespace LorbeRel.Views.Meshnet.Controls
{
    internal static class ToggleThreeStateExtension
    {
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached(
                "Attach", typeof(string), typeof(ToggleThreeStateExtension),
                new PropertyMetadata(null, OnAttachChanged));

        public static void SetAttach(DependencyObject element, string value)
        {
            element.SetValue(AttachProperty, value);
        }

        public static string GetAttach(DependencyObject element)
        {
            return (string) element.GetValue(AttachProperty);
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not ToggleSwitch toggle)
            {
                return;
            }

            // The handler is removed first, so reassigning Attach never leaves two handlers, and a
            // string that fails the checks below leaves none.
            toggle.Click -= OnToggleClick;

            var triggers = Parser.Parse(d, (string) e.NewValue).OfType<EventTrigger>().ToArray();
            if (triggers.Length != 1)
            {
                return;
            }

            var eventTrigger = triggers.Single();
            // Other shapes, such as a non-Click event or several actions, leave the toggle without
            // a handler.
            if (eventTrigger.EventName != "Click" || eventTrigger.Actions.OfType<ActionMessage>().Count() != 1)
            {
                return;
            }

            toggle.Click += OnToggleClick;
        }

        private static async void OnToggleClick(object sender, RoutedEventArgs e)
        {
            var toggle = (ToggleSwitch) sender;
            var dataContext = toggle.DataContext;
            if (dataContext == null)
            {
                // Without a DataContext the click goes ahead normally, with no indeterminate state
                // and no action.
                return;
            }

            // Captured before IsChecked is assigned below, so it can be reapplied in the finally
            // and the switch shows the bound value again.
            var binding = BindingOperations.GetBinding(toggle, ToggleSwitch.IsCheckedProperty);
            try
            {
                // Blocks further clicks until the action's task completes. The finally re-enables
                // them and reapplies the binding even if the action throws.
                toggle.IsHitTestVisible = false;

                // The attach string is parsed again on each click; nothing from OnAttachChanged is
                // kept.
                var action = (ActionMessage) ((EventTrigger) Parser.Parse(toggle, GetAttach(toggle)).OfType<EventTrigger>().Single()).Actions.OfType<ActionMessage>().Single();
                var dataContextType = dataContext.GetType();

                // Null is the third, indeterminate state, shown while the action is pending.
                toggle.IsChecked = null;
                // A missing method, or one that takes parameters, is not found and nothing runs. A
                // result that is not a Task ends the wait at once.
                if (dataContextType.GetMethod(action.MethodName, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null)?.Invoke(dataContext, System.Array.Empty<object>()) is Task attributeTask)
                {
                    await attributeTask;
                }
            }
            finally
            {
                toggle.IsHitTestVisible = true;
                if (binding != null)
                {
                    BindingOperations.SetBinding(toggle, ToggleSwitch.IsCheckedProperty, binding);
                }
            }
        }
    }
}
